/*
 * Defines the settable outcome members that ActionResults implements.
 */
namespace DataAccessLayer.Models
{
    using System.Data;
    using System.Data.Odbc;

    internal interface IActionResults
    {
        bool ActionStatus { get; set; }

        OdbcException ErrorException { get; set; }

        DataTable ResultTable { get; set; }
    }
}
