/*
 * Stand-in for the Obrolia Tools API server, which can't be had here. It serves the items of
 * items.json to clients that send the Basic credentials of its settings (User, Password): the
 * "specific" Item list query and a backup status computed from the items.
 */
using System.Text;
using System.Text.Json.Nodes;

namespace ApiServer;

public static class Server
{
    public static void
    Main(string[] args) => Create(args).Run();

    public static WebApplication
    Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions
        {
            Args = args,
            ContentRootPath = AppContext.BaseDirectory
        });
        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5000");
        var app = builder.Build();

        var items = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "items.json")))!.AsArray();
        var expected = "Basic " + Convert.ToBase64String(
            Encoding.UTF8.GetBytes($"{app.Configuration["User"]}:{app.Configuration["Password"]}"));

        app.Use(async (context, next) =>
        {
            if (context.Request.Headers.Authorization != expected)
                context.Response.StatusCode = StatusCodes.Status401Unauthorized;
            else
                await next();
        });

        // The items for which every field that the filter sets equals the item's, each reduced
        // to the "out" fields.
        app.MapPost("/Item/list/specific", (JsonObject query) =>
        {
            var filter = query["filter"]?.AsObject() ?? new JsonObject();
            var outFields = query["out"]?.AsArray().Select(f => f!.GetValue<string>()).ToList() ?? new List<string>();
            return items
                .Select(item => item!.AsObject())
                .Where(item => filter.All(f => JsonNode.DeepEquals(item[f.Key], f.Value)))
                .Select(item => new JsonObject(outFields.Select(f =>
                    KeyValuePair.Create(f, item[f]?.DeepClone()))))
                .ToList();
        });

        app.MapGet("/Backup/status", () => new
        {
            items = items.Count,
            processed = items.Count(item => item!["isprocessed"]!.GetValue<bool>())
        });

        return app;
    }
}
