using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.DependencyInjection;

namespace CYRODOR.OHMS.Tests;

/// <summary>
/// The portal through its own start, over the back-end stand-in on a free loopback port with its
/// own outbox. Each test class gets a fresh pair, so the store starts from the seed.
/// </summary>
public class PortalFixture : IAsyncLifetime
{
    public WebApplication Backend { get; private set; }
    public string BackendUrl { get; private set; }
    public string OutboxFolder { get; } = Path.Combine(Path.GetTempPath(), "ohms-outbox-" + Guid.NewGuid().ToString("N"));
    public WebApplicationFactory<Program> Portal { get; private set; }

    public static string RepositoryRoot
    {
        get
        {
            var folder = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(folder.FullName, "CYRODOR.OHMS.slnx")))
            {
                folder = folder.Parent;
            }
            return folder.FullName;
        }
    }

    public async Task InitializeAsync()
    {
        Backend = global::OHMS.Backend.Program.Build(new[]
        {
            "--contentRoot", Path.Combine(RepositoryRoot, "stubs", "OHMS.Backend"),
            "--urls", "http://127.0.0.1:0",
            "--Outbox", OutboxFolder
        });
        await Backend.StartAsync();
        BackendUrl = Backend.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First() + "/";
        Portal = new WebApplicationFactory<Program>().WithWebHostBuilder(builder =>
        {
            builder.UseSetting("WebAPIURL", BackendUrl + "api/");
            builder.UseSetting("IdentityPortalUrl", BackendUrl);
        });
    }

    public async Task DisposeAsync()
    {
        Portal.Dispose();
        await Backend.StopAsync();
        await Backend.DisposeAsync();
    }

    /// <summary>
    /// A portal client that follows no redirects.
    /// </summary>
    public HttpClient Anonymous() => Portal.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });

    /// <summary>
    /// Signs in at the stand-in's identity portal and hands its cookie to a portal client.
    /// </summary>
    public async Task<HttpClient> SignInAsync(string ein)
    {
        using var identity = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, UseCookies = false });
        var response = await identity.PostAsync(BackendUrl + "Account/login", new FormUrlEncodedContent(new Dictionary<string, string>
        {
            ["ein"] = ein,
            ["returnUrl"] = "http://localhost/Home/Index"
        }));
        Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
        var cookie = response.Headers.GetValues("Set-Cookie").First().Split(';')[0];
        var client = Anonymous();
        client.DefaultRequestHeaders.Add("Cookie", cookie);
        return client;
    }

    /// <summary>
    /// A url-encoded form of the fields, in their order.
    /// </summary>
    public static FormUrlEncodedContent Form(params (string Key, string Value)[] fields)
    {
        return new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)));
    }

    /// <summary>
    /// The anti-forgery token of a form on the page, with the cookie it pairs with already on the
    /// client.
    /// </summary>
    public static async Task<string> AntiForgeryTokenAsync(HttpClient client, string url)
    {
        var response = await client.GetAsync(url);
        var html = await response.Content.ReadAsStringAsync();
        if (response.Headers.TryGetValues("Set-Cookie", out var cookies))
        {
            foreach (var cookie in cookies.Where(c => c.StartsWith(".AspNetCore.Antiforgery")))
            {
                var existing = client.DefaultRequestHeaders.GetValues("Cookie").First();
                client.DefaultRequestHeaders.Remove("Cookie");
                client.DefaultRequestHeaders.Add("Cookie", existing + "; " + cookie.Split(';')[0]);
            }
        }
        return Regex.Match(html, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
    }
}
