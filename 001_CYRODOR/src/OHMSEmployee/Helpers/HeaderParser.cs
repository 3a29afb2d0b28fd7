using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using CYRODOR.OHMS.Domain.Entities;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http.Headers;

namespace OHMSEmployee.Helpers
{
    /// <summary>
    /// Reads the paging metadata the API sends in a response header.
    /// </summary>
    public static class HeaderParser
    {
        public static PagingInfo FindAndParsePagingInfo(HttpResponseHeaders responseHeaders)
        {

            // Returns null when the header is absent, so callers must check for null before
            // reading paging fields.
            if (responseHeaders.Contains("X-Pagination"))
            {
                var pi = responseHeaders.First(ph => ph.Key == "X-Pagination").Value;
                // Only the first header value is parsed, as JSON.
                var smeg = JsonConvert.DeserializeObject<PagingInfo>(pi.First());
                if (smeg != null && smeg.TotalPages == 0)
                {
                    // An empty result set reports 0 pages; it is raised to 1 so pagers always show
                    // at least one page.
                    smeg.TotalPages = 1;
                }



                return smeg;
            }


            return null;
        }

    }
}
