/*
 * Configures the host's dependency injection and request pipeline. Filesystem, clock and HTTP
 * request and response wrappers are registered as transient, and IAPI is registered as a
 * singleton, which Main resolves and initializes. The pipeline sets up routing and maps a
 * health-check endpoint, then adds health-check middleware on the same /healthcheck path.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Diagnostics.HealthChecks;
using Microsoft.Extensions.Diagnostics.HealthChecks;

using Wrappers = Obrolia.Tools.Utils.Wrappers;

namespace Obrolia.Tools.Api.tester;

public class
Startup
{
    private const int ApplicationPort = 5001;
    private const string ApplicationName = "my-watcher-data";
    private const string ApplicationDnsName = "watcher-data";
    private const bool ApplicationIsInternal = true;
    private const bool ApplicationIsActivated = true;

    /// <summary>
    /// The host supplies the configuration when it creates Startup through UseStartup.
    /// </summary>
    public Startup(IConfiguration configuration)
    {
        Configuration = configuration;
    }

    public IConfiguration Configuration { get; }

    // This method gets called by the runtime. Use this method to add services to the container.
    public void
    ConfigureServices(IServiceCollection services)
    {
        // Obrolia Tools Utils
        services.AddTransient<Utils.Interfaces.Wrappers.IDirectoryWrapper, Wrappers.DirectoryWrapper>();
        // Transient registrations give each resolve a new wrapper instance.
        services.AddTransient<Utils.Interfaces.Wrappers.IFileWrapper, Wrappers.FileWrapper>();
        services.AddTransient<Utils.Interfaces.IClock, Wrappers.RealClock>();
        services.AddTransient<Utils.Interfaces.Wrappers.IFileSystemWatcherWrapper, Wrappers.FileSystemWatcherWrapper>();

        // Obrolia Tools Api
        services.AddTransient<Utils.Interfaces.Wrappers.IHttpWebRequestWrapper,  Wrappers.HttpWebRequestWrapper>();
        services.AddTransient<Utils.Interfaces.Wrappers.IHttpWebResponseWrapper, Wrappers.HttpWebResponseWrapper>();

        // As a singleton, the instance Main initializes is the one shared by every consumer for
        // the host's lifetime.
        services.AddSingleton<IAPI, API>();

        services.AddHealthChecks();
    }

    public void
    Configure(
        IApplicationBuilder app,
        IWebHostEnvironment env)
    {
        // UseRouting must come before UseEndpoints so the request can be matched to the mapped
        // health-check endpoint.
        app.UseRouting();

        app.UseEndpoints(endpoints =>
        {
            endpoints.MapHealthChecks("/healthcheck");
        });

        app.UseHealthChecks("/healthcheck");
    }

} // Startup
