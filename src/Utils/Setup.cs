/*
 * Logging and settings set-up shared by the program's start: a console logger that carries the
 * application name, and settings read from the environment variables.
 */
using Microsoft.Extensions.Configuration;
using Serilog;

namespace Obrolia.Tools.Utils.Setup;

public static class Setup
{
    public static void
    LogAppStarting()
    {
        // Runs before Init, so it sets a console logger of its own for its line to be seen.
        Log.Logger = CreateLogger(AppDomain.CurrentDomain.FriendlyName);
        Log.Information("Application starting");
    }

    public static IConfigurationRoot
    Init(string name)
    {
        Log.Logger = CreateLogger(name);
        return new ConfigurationBuilder().AddEnvironmentVariables().Build();
    }

    public static void
    LogAppStarted()
    {
        Log.Information("Application started");
    }

    private static Serilog.ILogger
    CreateLogger(string name) =>
        new LoggerConfiguration()
            .Enrich.WithProperty("App", name)
            .WriteTo.Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {App}: {Message:lj}{NewLine}{Exception}")
            .CreateLogger();
}
