/*
 * Checks the portal's sign-in redirects and its parsing of paging headers. The redirect test
 * follows two hops by hand and checks where the return URL ends up. The parser test builds
 * response headers with a helper and calls HeaderParser directly, without any request.
 */
using System.Net;
using System.Net.Http.Headers;
using CYRODOR.OHMS.Domain.Entities;
using OHMSEmployee.Helpers;

namespace CYRODOR.OHMS.Tests;

public class StartTests : IClassFixture<PortalFixture>
{
    private readonly PortalFixture fixture;

    public StartTests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public async Task AnonymousRequestEndsAtTheIdentityPortalWithAnAbsoluteReturnUrl()
    {
        var client = fixture.Anonymous();

        // The query string must survive both hops.
        var first = await client.GetAsync("/FAQ/Faq?moduleid=3&x=1");
        Assert.Equal(HttpStatusCode.Redirect, first.StatusCode);
        var second = await client.GetAsync(first.Headers.Location);

        Assert.Equal(HttpStatusCode.Redirect, second.StatusCode);
        // The original path and query become an absolute address on localhost and are escaped
        // whole, so & becomes %26.
        Assert.Equal(fixture.BackendUrl + "Account/login?returnUrl=http%3A%2F%2Flocalhost%2FFAQ%2FFaq%3Fmoduleid%3D3%26x%3D1", second.Headers.Location.ToString());
        // A return URL that is not a local path is replaced by the dashboard's address.
        var offSite = await client.GetAsync("/Account/Login?returnUrl=" + Uri.EscapeDataString("@elsewhere.example/x"));
        Assert.Equal(fixture.BackendUrl + "Account/login?returnUrl=http%3A%2F%2Flocalhost%2FEmpDashboard%2FIndex", offSite.Headers.Location.ToString());
    }

    /// <summary>
    /// Gives response headers that hold X-Pagination with the given JSON, or no such header when
    /// pagination is null.
    /// </summary>
    private static HttpResponseHeaders Headers(string pagination)
    {
        var headers = new HttpResponseMessage().Headers;
        if (pagination != null)
        {
            headers.Add("X-Pagination", pagination);
        }
        return headers;
    }

    [Fact]
    public void HeaderParserReadsThePagingHeaderRaisesZeroPagesToOneAndGivesNullWithoutIt()
    {
        var paging = HeaderParser.FindAndParsePagingInfo(Headers("{\"TotalCount\":12,\"PageSize\":5,\"CurrentPage\":2,\"TotalPages\":3,\"PreviousPageLink\":\"\",\"NextPageLink\":\"\"}"));
        Assert.Equal((12, 5, 2, 3), (paging.TotalCount, paging.PageSize, paging.CurrentPage, paging.TotalPages));

        // A list with zero pages reports one page, so an empty result reads as page 1 of 1.
        Assert.Equal(1, HeaderParser.FindAndParsePagingInfo(Headers("{\"TotalCount\":0,\"PageSize\":5,\"CurrentPage\":1,\"TotalPages\":0}")).TotalPages);
        // Without the header the parser returns null.
        Assert.Null(HeaderParser.FindAndParsePagingInfo(Headers(null)));
    }
}
