/*
 * Middleware that wraps the rest of the request pipeline. It awaits the next delegate, and on any
 * exception logs it at error level with the inner exception's text as the message, then logs the
 * encoded path and query at debug level.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace CYRODOR.OHMS.Employee.Helpers
{
    public class GlobalExceptionHandling : IMiddleware
    {
        private readonly ILogger<GlobalExceptionHandling> logger;
        public GlobalExceptionHandling(ILogger<GlobalExceptionHandling> logger)
        {
            this.logger = logger;
        }
        public async Task InvokeAsync(HttpContext context, RequestDelegate next)
        {
            try
            {
                await next(context);
            }
            catch (Exception e)
            {
                logger.LogError(e, e?.InnerException?.ToString());
                string method = $"EXCEPTION REQUEST QUERY: {context.Request.GetEncodedPathAndQuery()}";
                logger.LogDebug(e, method);
                // Rethrows with the original stack, so the failure still reaches outer handlers
                // after logging.
                throw;
            }
        }
    }
}
