/*
 * Runs a caller-supplied SQL statement, taken from the SqlStatement query parameter of GET
 * api/GenericSql, through the Hadoop data access layer and returns the resulting ActionResults as
 * JSON with status 200. Any exception becomes a 400 response with a JSON body that holds just the
 * exception message.
 */
using System;
using DataAccessLayer;
using System.Web.Http;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using Newtonsoft.Json;
using System.Data;

namespace Server_Rest.Controllers
{
    //this public class returns a Json package containing the result of the given sql statement run against the hadoop tables
    public class GenericSqlController : ApiController
    {
        private HadoopDataAccessLayer dal;
        private DataAccessLayer.Models.ActionResults result;
        private string JSONresult;

        public GenericSqlController()
        {
            dal = new HadoopDataAccessLayer();
            result = new DataAccessLayer.Models.ActionResults() { ActionStatus = true, ResultTable = new DataTable() };
            JSONresult = string.Empty;
        }

        [HttpGet]
        [Route("api/GenericSql")]
        public HttpResponseMessage Get(string SqlStatement)
        {
            HttpResponseMessage response;
            try
            {
                // The statement string is handed to ExecuteSqlStatement as received, and whatever
                // that call returns or throws decides the status code.
                result = dal.ExecuteSqlStatement(SqlStatement);
                JSONresult = JsonConvert.SerializeObject(result);

                response = Request.CreateResponse(HttpStatusCode.OK);
                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
            catch (Exception ex)
            {
                response = Request.CreateResponse(HttpStatusCode.BadRequest);
                // A statement whose execution throws with message "bad syntax" is answered with
                // 400 and the body {"Message":"bad syntax"}.
                JSONresult = JsonConvert.SerializeObject(new { ex.Message });

                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dal = null;
                result = null;
            }
            base.Dispose(disposing);
        }
    }
}
