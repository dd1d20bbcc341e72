/*
 * Exposes three read endpoints that share one pattern: call a query on the Hadoop data access
 * layer, serialize the returned ActionResults to JSON and answer 200, or on any exception answer
 * 400 with a JSON body holding only the exception message. api/Artists and api/ArtistAlbum are
 * attribute routes, while the filtered query has no Route attribute and is reached through the
 * conventional route table set up in WebApiConfig. Each action overwrites the shared result and
 * JSONresult fields before reading them, so their initial values are never sent.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Http;
using DataAccessLayer;
using System.Text;
using Newtonsoft.Json;
using System.Data;

namespace Server_Rest.Controllers
{
    public class ArtistsController : ApiController
    {
        private HadoopDataAccessLayer dal;
        private DataAccessLayer.Models.ActionResults result;
        private string JSONresult;

        public ArtistsController()
        {
            dal = new HadoopDataAccessLayer();
            // Starts as a successful empty table, but every action replaces it with the data
            // access layer's result before anything is serialized.
            result = new DataAccessLayer.Models.ActionResults() { ActionStatus = true, ResultTable = new DataTable() };
            JSONresult = string.Empty;
        }

        [HttpGet]
        [Route("api/Artists")]
        public HttpResponseMessage Get()
        {
            HttpResponseMessage response;
            try
            {
                result = dal.RetrieveTop10Artists();
                JSONresult = JsonConvert.SerializeObject(result);

                response = Request.CreateResponse(HttpStatusCode.OK);
                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
            catch (Exception ex)
            {
                response = Request.CreateResponse(HttpStatusCode.BadRequest); 
                JSONresult = JsonConvert.SerializeObject(new { ex.Message });

                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
        }

        [HttpGet]
        [Route("api/ArtistAlbum")]
        public HttpResponseMessage GetArtistAlbum()
        {
            HttpResponseMessage response;
            try
            {
                // Same flow as Get with a different query, so any change to the response or error
                // handling needs to be repeated in each action.
                result = dal.RetrieveTop10ArtistAndAlbum();
                JSONresult = JsonConvert.SerializeObject(result);

                response = Request.CreateResponse(HttpStatusCode.OK);
                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
            catch (Exception ex)
            {
                response = Request.CreateResponse(HttpStatusCode.BadRequest);
                JSONresult = JsonConvert.SerializeObject(new { ex.Message });

                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
        }
        //we are using an alternate Action naming

        [ActionName("FilteredArtistAlbum")]
        [HttpGet]
        public HttpResponseMessage GetFilteredArtistAlbum(string filter)
        {
            HttpResponseMessage response;
            try
            {
                // filter is a simple type, so Web API binds it from the URI, and it is handed to
                // the data access layer exactly as received.
                result = dal.RetrieveFilteredArtistAlbums(filter);
                JSONresult = JsonConvert.SerializeObject(result);

                response = Request.CreateResponse(HttpStatusCode.OK);
                response.Content = new StringContent(JSONresult, Encoding.UTF8, "application/json");
                return (response);
            }
            catch (Exception ex)
            {
                response = Request.CreateResponse(HttpStatusCode.BadRequest);
                // The status is 400 whatever the cause, so the client cannot tell a failed query
                // from a bad filter except by the message text.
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
