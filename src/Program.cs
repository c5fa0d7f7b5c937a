/*
 * Sets up logging and configuration, then builds the web host so its service provider can be used,
 * and runs it once the checks below pass.
 * It resolves the registered IAPI, initializes it, runs two "specific" list queries with different
 * filters and checks the Backup/status response. Any failure in these steps is printed and then
 * rethrown.
 */
using System.Collections.Generic;
using Obrolia.Tools.Api.Models;
using Obrolia.Tools.Api.Tester.Lib;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;

using Microsoft.Extensions.Hosting;
using Serilog;
using Setup = Obrolia.Tools.Utils.Setup.Setup;

namespace Obrolia.Tools.Api.tester;

public static class Program
{
    public static IServiceProvider? Provider { get; private set; }

    public static Microsoft.Extensions.Configuration.IConfigurationRoot Config { get; set; }

    public static void
    Main(System.String[] args)
    {
        Setup.LogAppStarting();
        Config = Setup.Init("SpecificClass");
        Setup.LogAppStarted();

        var host = CreateHostBuilder(args).Build()!;
        Provider = host.Services;
        // Startup registers IAPI as a singleton, so this is the same instance every later resolve
        // returns.
        IAPI api = Provider!.GetRequiredService<IAPI>();

        // Passes the client itself, the local base URL, a flag and the credentials, and it is
        // called before any request below.
        api.Init(api, "http://127.0.0.1:5000", true, "example_user", "<password>");


        try
        {
            var specificFilter = new ItemGet() { Name = "apps json", Path = "/srv/shares" };
            // Each query passes a filter object, the query kind "specific" and a list of JSON
            // field names.
            var specificOutList = new List<string> { "name", "path" };
            api.GetList<ItemGet>(specificFilter, "specific", specificOutList);
            
            specificFilter = new ItemGet() { Name = "test test", Path = "test test" };
            specificOutList = new List<string> { "name", "path" };
            api.GetList<ItemGet>(specificFilter, "specific", specificOutList);

            
            // A null or empty body counts as failure, and the exception thrown here is caught just
            // below.
            if (string.IsNullOrEmpty(api.RawGet("Backup/status")))
                throw new Exception("API response is empty or null.");
        }
        catch (Exception ex)
        {
            // Errors from the queries land here too; the message is printed, then the error is
            // rethrown wrapped with the original as its inner exception, so Main ends with an
            // unhandled exception.
            Console.Error.WriteLine($"An error occurred: {ex.Message}");
            throw new Exception($"RawGet error", ex);
        }

        host.Run();
    }

    public static IHostBuilder
    CreateHostBuilder(string[] args) =>
        Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args)
        .ConfigureWebHostDefaults(webBuilder =>
        {
            // The listening URL comes from OBROLIA_HEALTHCHECK_URL, and Startup supplies the
            // services and the /healthcheck route.
            webBuilder.UseStartup<Startup>().UseUrls(Constants.GetVariable(EnumEnvironmentVariables.OBROLIA_HEALTHCHECK_URL));
        })
        .UseSerilog();
}
