/*
 * Checks that a statement rejected with an OdbcException leaves no trace on the next call:
 * fetching the top artists still reports success, no exception and four rows.
 */
namespace Tests
{
    using System.Data.Odbc;
    using DataAccessLayer;
    using DataAccessLayer.Models;
    using Xunit;

    public class DataAccessLayerTests
    {
        [Fact]
        public void CallAfterARejectedStatementHasItsOwnStatusAndRows()
        {
            HadoopDataAccessLayer dal = new HadoopDataAccessLayer();

            Assert.Throws<OdbcException>(() => dal.ExecuteSqlStatement("SELECT nope FROM artist"));
            ActionResults result = dal.RetrieveTop10Artists();

            Assert.True(result.ActionStatus);
            Assert.Null(result.ErrorException);
            Assert.Equal(4, result.ResultTable.Rows.Count);
        }
    }
}
