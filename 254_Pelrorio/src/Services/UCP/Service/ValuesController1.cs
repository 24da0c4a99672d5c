/*
 * A Web API controller that returns fixed data. Both GET actions return constant strings, and the
 * one taking an id ignores it. POST, PUT and DELETE accept their input and return without acting
 * on it.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;

namespace PelroRio.Services.UCP.Service
{
    public class ValuesController1 : ApiController
    {
        // GET api/values
        public IEnumerable<string> Get()
        {
            return new string[] { "value1", "value2" };
        }

        // GET api/values/5
        public string Get(int id)
        {
            return "value";
        }

        // POST api/values
        public void Post([FromBody]string value)
        {
        }

        // PUT api/values/5
        public void Put(int id, [FromBody]string value)
        {
        }

        // DELETE api/values/5
        public void Delete(int id)
        {
        }
    }
}
