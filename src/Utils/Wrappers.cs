/*
 * The wrappers that the host registers. The HTTP request wrapper sends a request synchronously
 * and hands back the status code and the body text.
 */
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using Obrolia.Tools.Utils.Interfaces;
using Obrolia.Tools.Utils.Interfaces.Wrappers;

namespace Obrolia.Tools.Utils.Wrappers;

public class DirectoryWrapper : IDirectoryWrapper { }

public class FileWrapper : IFileWrapper { }

public class RealClock : IClock { }

public class FileSystemWatcherWrapper : IFileSystemWatcherWrapper { }

public class HttpWebResponseWrapper : IHttpWebResponseWrapper
{
    /// <summary>
    /// The properties are init-only, so a response cannot change once built, and Body is an empty
    /// string when no body is given.
    /// </summary>
    public HttpStatusCode StatusCode { get; init; }

    public string Body { get; init; } = "";
}

public class HttpWebRequestWrapper : IHttpWebRequestWrapper
{
    /// <summary>
    /// One static client serves every instance and call, so connections are pooled instead of being
    /// opened for each request.
    /// </summary>
    private static readonly HttpClient Client = new();

    public IHttpWebResponseWrapper
    Send(string method, string url, string? json = null, NetworkCredential? credentials = null)
    {
        using var request = new HttpRequestMessage(new HttpMethod(method), url);
        // The header is Base64 of the UTF-8 text user:password, and the stub server builds its
        // expected value the same way and compares the whole string.
        if (credentials != null)
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes($"{credentials.UserName}:{credentials.Password}")));
        if (json != null)
            request.Content = new StringContent(json, Encoding.UTF8, "application/json");

        // This call blocks, and a non-2xx status does not throw here: API.Send checks the status
        // range, and it wraps the transport errors thrown here.
        using var response = Client.Send(request);
        using var reader = new StreamReader(response.Content.ReadAsStream());
        return new HttpWebResponseWrapper { StatusCode = response.StatusCode, Body = reader.ReadToEnd() };
    }
}
