/*
 * Serves GET api/Albums by asking the Hadoop data access layer for the top albums, serializing the
 * returned ActionResults object to JSON and answering with status 200. Any exception from the
 * lookup or the serialization turns into a 400 response whose JSON body carries only the exception
 * message.
 */
using System;
using DataAccessLayer;
using System.Web.Http;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using Newtonsoft.Json;

namespace Server_Rest.Controllers
{
    //this public class returns a Json package containing the top 10 albums in the hadoop tables
    public class AlbumsController : ApiController
    {

        private HadoopDataAccessLayer dal;
        private DataAccessLayer.Models.ActionResults result;
        private string JSONresult;

        public AlbumsController()
        {
            dal = new HadoopDataAccessLayer();
            result = new DataAccessLayer.Models.ActionResults();
            JSONresult = string.Empty;
        }
        

        [HttpGet]
        [Route("api/Albums")]
        public HttpResponseMessage Get()
        {
            HttpResponseMessage response;
            try
            {
                // Both the data call and the serialization sit inside the try, so a failure in
                // either one takes the 400 path.
                result = dal.RetrieveTop10Albumns();
                JSONresult = JsonConvert.SerializeObject(result);

                response = Request.CreateResponse(HttpStatusCode.OK);
                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
            catch (Exception ex)
            {
                response = Request.CreateResponse(HttpStatusCode.BadRequest);
                // The anonymous object serializes with a single Message property, so an exception
                // with message "timeout" produces {"Message":"timeout"}.
                JSONresult = JsonConvert.SerializeObject(new { ex.Message });

                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the references are dropped here; base.Dispose still runs whatever the value
                // of disposing.
                dal = null;
                result = null;
            }
            base.Dispose(disposing);
        }

    }
}
