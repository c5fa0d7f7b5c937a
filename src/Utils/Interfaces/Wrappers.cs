/*
 * Interfaces of the wrappers that the host registers; only the HTTP ones have members, which the
 * API client uses to send its requests.
 */
using System.Net;

namespace Obrolia.Tools.Utils.Interfaces.Wrappers;

public interface IDirectoryWrapper { }

public interface IFileWrapper { }

public interface IFileSystemWatcherWrapper { }

public interface IHttpWebRequestWrapper
{
    IHttpWebResponseWrapper
    Send(string method, string url, string? json = null, NetworkCredential? credentials = null);
}

public interface IHttpWebResponseWrapper
{
    HttpStatusCode StatusCode { get; }

    string Body { get; }
}
