/*
 * Client of the Obrolia Tools API. Init gives it the base URL and the credentials; every request
 * goes through the HTTP request wrapper, is logged with its answer, and throws when it fails or
 * is refused.
 */
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obrolia.Tools.Api.Models;
using Obrolia.Tools.Utils.Interfaces.Wrappers;
using Serilog;

namespace Obrolia.Tools.Api;

public interface IAPI
{
    void
    Init(IAPI api, string url, bool useCredentials, string user, string password);

    List<T>
    GetList<T>(T filter, string kind, List<string> outFields) where T : IEntityGet;

    string
    RawGet(string path);
}

public class API : IAPI
{
    private readonly IHttpWebRequestWrapper _request;
    private string _url = "";
    private NetworkCredential? _credentials;

    public API(IHttpWebRequestWrapper request)
    {
        _request = request;
    }

    public void
    Init(IAPI api, string url, bool useCredentials, string user, string password)
    {
        _url = url.TrimEnd('/');
        _credentials = useCredentials ? new NetworkCredential(user, password) : null;
    }

    public List<T>
    GetList<T>(T filter, string kind, List<string> outFields) where T : IEntityGet
    {
        // Default values are left out, so the filter holds only the fields that are set.
        var serializer = new JsonSerializer { DefaultValueHandling = DefaultValueHandling.Ignore };
        var query = new JObject
        {
            ["filter"] = JObject.FromObject(filter, serializer),
            ["out"] = JArray.FromObject(outFields)
        };
        var body = Send("POST", $"{filter.Type}/list/{kind}", query.ToString(Formatting.None));
        return JsonConvert.DeserializeObject<List<T>>(body) ?? new List<T>();
    }

    public string
    RawGet(string path) => Send("GET", path);

    private string
    Send(string method, string path, string? json = null)
    {
        Log.Information("{Method} {Path} {Body}", method, path, json);
        IHttpWebResponseWrapper response;
        try
        {
            response = _request.Send(method, $"{_url}/{path}", json, _credentials);
        }
        catch (Exception ex)
        {
            throw new Exception($"{method} {path} failed: {ex.Message}", ex);
        }
        if ((int)response.StatusCode is < 200 or > 299)
            throw new Exception($"{method} {path} returned {(int)response.StatusCode} {response.StatusCode}");
        Log.Information("{Method} {Path} answered {Answer}", method, path, response.Body);
        return response.Body;
    }
}
