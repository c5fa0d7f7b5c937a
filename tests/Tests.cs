/*
 * Runs the tester's jobs against the stand-in API server, which each test starts and stops
 * itself. The tests bind 127.0.0.1:5000 and :5001, so they run one at a time.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Obrolia.Tools.Api.Tester.Lib;
using Obrolia.Tools.Api.tester;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obrolia.Tools.Api.Tester.Tests;

public class Tests
{
    /// <summary>
    /// Extra args override the server's settings, as with --User below, and the app is returned so
    /// that await using disposes it when the test ends.
    /// </summary>
    private static async Task<IAsyncDisposable>
    StartServer(params string[] args)
    {
        var server = ApiServer.Server.Create(args);
        await server.StartAsync();
        return server;
    }

    [Fact]
    public async Task
    MainPassesItsChecksThenServesHealthcheck()
    {
        await using var server = await StartServer();
        Environment.SetEnvironmentVariable("OBROLIA_HEALTHCHECK_URL", "http://127.0.0.1:5001");
        // Main runs on a pool thread because it keeps running while it serves the healthcheck.
        var main = Task.Run(() => Program.Main(["--environment", "Development"]));

        using var client = new HttpClient();
        var answer = "";
        // This polls up to 100 times, every 100 ms, for about ten seconds in all, and ignores
        // connection errors until the listener is up.
        for (var i = 0; i < 100 && !main.IsCompleted && answer != "Healthy"; i++)
        {
            await Task.Delay(100);
            try { answer = await client.GetStringAsync("http://127.0.0.1:5001/healthcheck"); }
            catch (HttpRequestException) { }
        }
        Assert.False(main.IsCompleted, main.Exception?.ToString());
        Assert.Equal("Healthy", answer);

        // Stopping the host lets Main return, so awaiting it finishes.
        Program.Provider!.GetRequiredService<IHostApplicationLifetime>().StopApplication();
        await main;
    }

    [Fact]
    public async Task
    ApiClientQueriesItemsAndStatus()
    {
        await using var server = await StartServer();
        var api = Program.CreateHostBuilder([]).Build().Services.GetRequiredService<IAPI>();
        api.Init(api, "http://127.0.0.1:5000", true, "example_user", "<password>");

        var found = api.GetList(new ItemGet { Name = "apps json", Path = "/srv/shares" }, "specific", ["name", "path"]);
        var item = Assert.Single(found);
        // The stub keeps only the out fields, so Id and IsProcessed come back at their defaults.
        Assert.Equal(("apps json", "/srv/shares", 0, false), (item.Name, item.Path, item.Id, item.IsProcessed));

        Assert.Empty(api.GetList(new ItemGet { Name = "test test", Path = "test test" }, "specific", ["name", "path"]));
        // RawGet returns the body text as sent, so the raw JSON is compared.
        Assert.Equal("{\"items\":3,\"processed\":1}", api.RawGet("Backup/status"));
    }

    [Fact]
    public async Task
    MainEndsWithRawGetErrorWhenCredentialsAreRefused()
    {
        // A different User changes the server's expected header, so it answers every request with
        // 401.
        await using var server = await StartServer("--User=someone_else");

        var error = Assert.Throws<Exception>(() => Program.Main([]));

        Assert.Equal("RawGet error", error.Message);
        // The inner exception is the one API.Send throws, and its message carries the status code.
        Assert.Contains("401", error.InnerException!.Message);
    }
}
