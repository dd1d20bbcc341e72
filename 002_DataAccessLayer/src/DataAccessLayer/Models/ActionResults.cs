/*
 * Holds one query's outcome: the loaded DataTable, a success flag and any recorded ODBC exception.
 * The constructor's defaults make a new instance read as successful with an empty table until the
 * data layer changes it.
 */
namespace DataAccessLayer.Models
{
    using System.Data;
    using System.Data.Odbc;

    public class ActionResults : IActionResults
    {
        private DataTable resultTable;

        private OdbcException odbcEx;

        private bool status;

        public ActionResults()
        {
            this.ResultTable = new DataTable();
            // Starts true, and only the data layer's catch blocks set it to false.
            this.ActionStatus = true;
            this.ErrorException = null;
        }

        public DataTable ResultTable
        {
            get
            {
                return this.resultTable;
            }

            set
            {
                this.resultTable = value;
            }
        }

        public OdbcException ErrorException
        {
            get
            {
                return this.odbcEx;
            }

            set
            {
                this.odbcEx = value;
            }
        }

        public bool ActionStatus
        {
            get
            {
                return this.status;
            }

            set
            {
                this.status = value;
            }
        }
    }
}
