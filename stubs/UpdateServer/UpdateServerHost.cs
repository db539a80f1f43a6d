// Stand-in for the update service's host: serves IDrabeVex over SOAP 1.1 (BasicHttpBinding, plain
// HTTP) at http://127.0.0.1:<port>/drabevex, the path the client's UpdateClientFactory appends.
using RenbeVio.Cloud.Interfaces.DataModel;
using SoapCore;

namespace UpdateServer;

public static class UpdateServerHost
{
    public const int DefaultPort = 5055;

    public static int Main(string[] args)
    {
        var port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
        var versionsFile = args.Length > 1 ? args[1] : null;
        using var app = Start(port, versionsFile);
        Console.WriteLine($"Update server stand-in at http://127.0.0.1:{port}/drabevex (versions from {versionsFile ?? DefaultVersionsFile}). Ctrl+C stops it.");
        app.WaitForShutdown();
        return 0;
    }

    public static string DefaultVersionsFile => Path.Combine(AppContext.BaseDirectory, "versions.json");

    /// <summary>Starts the endpoint on 127.0.0.1:port; disposing the returned app stops it.</summary>
    public static WebApplication Start(int port, string? versionsFile = null)
    {
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.WebHost.UseUrls($"http://127.0.0.1:{port}");
        builder.Services.AddSoapCore();
        builder.Services.AddSingleton<IDrabeVex>(new DrabeVexService(Path.GetFullPath(versionsFile ?? DefaultVersionsFile)));

        var app = builder.Build();
        ((IEndpointRouteBuilder)app).UseSoapEndpoint<IDrabeVex>("/drabevex", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
        app.Start();
        return app;
    }
}
