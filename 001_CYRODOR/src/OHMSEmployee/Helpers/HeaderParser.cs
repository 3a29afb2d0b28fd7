/*
 * Reads paging metadata from an HTTP response by parsing the first X-Pagination header value as
 * JSON into PagingInfo. It returns null when that header is absent.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using CYRODOR.OHMS.Domain.Entities;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http.Headers;

namespace OHMSEmployee.Helpers
{
    public static class HeaderParser
    {
        public static PagingInfo FindAndParsePagingInfo(HttpResponseHeaders responseHeaders)
        {

            if (responseHeaders.Contains("X-Pagination"))
            {
                var headerValues = responseHeaders.First(ph => ph.Key == "X-Pagination").Value;
                var pagingInfo = JsonConvert.DeserializeObject<PagingInfo>(headerValues.First());
                // A TotalPages of 0 is raised to 1, so a pager shows at least one page. A null
                // deserialization result is returned unchanged.
                if (pagingInfo != null && pagingInfo.TotalPages == 0)
                {
                    pagingInfo.TotalPages = 1;
                }



                return pagingInfo;
            }


            return null;
        }

    }
}
