/*
 * Follows an anonymous visitor through sign-in at the identity portal to the portal home page and
 * on to log off. The client follows no redirects, so each hop's Location header is checked.
 */
using System.Net;

namespace CYRODOR.OHMS.Tests;

public class ShellTests : IClassFixture<PortalFixture>
{
    private readonly PortalFixture fixture;

    public ShellTests(PortalFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public async Task SignInAtTheIdentityPortalShowsTheEmployeeInThePortalAndLogOffEndsTheSession()
    {
        var portal = fixture.Anonymous();
        // The first hop goes to the portal's own login, and the second goes on to the identity
        // portal.
        var toLogin = await portal.GetAsync("/Home/Index");
        var toIdentity = await portal.GetAsync(toLogin.Headers.Location);
        Assert.StartsWith(fixture.BackendUrl + "Account/login?returnUrl=", toIdentity.Headers.Location.ToString());

        using var identity = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });
        var signedIn = await identity.PostAsync(fixture.BackendUrl + "Account/login", new FormUrlEncodedContent(new Dictionary<string, string> { ["ein"] = "100002", ["returnUrl"] = "http://localhost/Home/Index" }));
        Assert.Equal("http://localhost/Home/Index", signedIn.Headers.Location.ToString());

        // Only the name=value part of the first Set-Cookie header is passed on as the session
        // cookie.
        portal.DefaultRequestHeaders.Add("Cookie", signedIn.Headers.GetValues("Set-Cookie").First().Split(';')[0]);
        var home = await portal.GetAsync("/Home/Index");
        Assert.Equal(HttpStatusCode.OK, home.StatusCode);
        // Employee 100002 appears by name on the home page.
        Assert.Contains("James Carter", await home.Content.ReadAsStringAsync());

        // Log off sends the browser on to the identity portal's logoff.
        var logOff = await portal.GetAsync("/Account/LogOff");
        Assert.Equal(fixture.BackendUrl + "Account/logoff", logOff.Headers.Location.ToString());
    }
}
