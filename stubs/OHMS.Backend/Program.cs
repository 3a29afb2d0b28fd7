// Stand-in for the back-end web API and the identity portal of the employee portal, which are in
// neither part of the project: an in-memory store seeded from Data/*.json, the API areas under the
// base paths of the portal's settings (bearer JWT required), and a sign-in page that issues the
// shared authentication cookie.
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.IdentityModel.Tokens;

namespace OHMS.Backend;

public class Program
{
    public static void Main(string[] args) => Build(args).Run();

    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        var config = builder.Configuration;
        var root = builder.Environment.ContentRootPath;

        builder.Services.ConfigureHttpJsonOptions(options =>
        {
            options.SerializerOptions.PropertyNamingPolicy = null;
            options.SerializerOptions.ReferenceHandler = ReferenceHandler.IgnoreCycles;
        });
        builder.Services.AddDataProtection()
            .PersistKeysToFileSystem(new DirectoryInfo(Path.Combine(root, config["SharedCookie:KeysFolder"])))
            .SetApplicationName(config["SharedCookie:ApplicationName"]);
        builder.Services.AddAuthentication(CookieAuthenticationDefaults.AuthenticationScheme)
            .AddCookie(options => options.Cookie.Name = config["SharedCookie:Name"])
            .AddJwtBearer(options => options.TokenValidationParameters = new TokenValidationParameters
            {
                ValidIssuer = config["Jwt:Issuer"],
                ValidAudience = config["Jwt:Audience"],
                IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(config["Jwt:Key"]))
            });
        builder.Services.AddAuthorization();
        builder.Services.AddSingleton(new Store(Path.Combine(root, "Data")));
        builder.Services.AddSingleton(new Outbox(Path.Combine(root, config["Outbox"])));

        var app = builder.Build();
        app.UseAuthentication();
        app.UseAuthorization();

        IdentityPortal.Map(app);
        var store = app.Services.GetRequiredService<Store>();
        var outbox = app.Services.GetRequiredService<Outbox>();
        EmployeeApi.Map(app, store, outbox);
        FmlaApi.Map(app, store, outbox);
        NotificationApi.Map(app, store, outbox);
        AbsenceApi.Map(app, store, outbox);
        return app;
    }
}

/// <summary>
/// The API's route groups: one per controller of the portal's settings, each asking for the bearer
/// token.
/// </summary>
public static class Api
{
    public static RouteGroupBuilder Area(WebApplication app, string controllerSetting)
    {
        return app.MapGroup(app.Configuration[controllerSetting].TrimEnd('/'))
            .RequireAuthorization(new AuthorizeAttribute { AuthenticationSchemes = JwtBearerDefaults.AuthenticationScheme });
    }

    /// <summary>
    /// One page of the rows; the paging figures go in the X-Pagination header.
    /// </summary>
    public static List<T> Page<T>(HttpResponse response, IEnumerable<T> rows, int page, int pageSize)
    {
        var all = rows.ToList();
        page = Math.Max(page, 1);
        pageSize = pageSize > 0 ? pageSize : 10;
        var totalPages = (int)Math.Ceiling(all.Count / (double)pageSize);
        response.Headers["X-Pagination"] = JsonSerializer.Serialize(new
        {
            TotalCount = all.Count,
            PageSize = pageSize,
            CurrentPage = page,
            TotalPages = totalPages,
            PreviousPageLink = "",
            NextPageLink = ""
        });
        return all.Skip((page - 1) * pageSize).Take(pageSize).ToList();
    }

    /// <summary>
    /// Orders rows by the comma-separated property names of sort, each with an optional _desc or
    /// " desc" suffix; names that the rows don't have are skipped.
    /// </summary>
    public static IEnumerable<T> Sort<T>(IEnumerable<T> rows, string sort)
    {
        IOrderedEnumerable<T> ordered = null;
        foreach (var part in (sort ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            var descending = part.EndsWith("_desc", StringComparison.OrdinalIgnoreCase) || part.EndsWith(" desc", StringComparison.OrdinalIgnoreCase);
            var name = part;
            if (descending)
            {
                name = part.Substring(0, part.Length - 5).TrimEnd();
            }
            var property = typeof(T).GetProperty(name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (property == null)
            {
                continue;
            }
            Func<T, object> key = row => property.GetValue(row);
            ordered = ordered == null
                ? (descending ? rows.OrderByDescending(key) : rows.OrderBy(key))
                : (descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key));
        }
        return ordered ?? rows;
    }
}
