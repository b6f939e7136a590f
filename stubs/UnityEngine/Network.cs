// Stand-in for the Unity engine (not Unity): WWW, WWWForm and UnityEngine.Networking, written from the game scripts' calls.
// A request is done when it is made (WWW) or sent (UnityWebRequest): http(s) through HttpClient with a short timeout,
// file paths and file:// URLs read from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    static class Fetcher
    {
        /// <summary>
        /// Requests give up after five seconds; Unity's have no timeout unless one is set.
        /// </summary>
        static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        internal sealed class Result
        {
            internal byte[] data;
            internal long code;
            internal string status;        // "404 Not Found" for an HTTP error
            internal string networkError;  // the connection failed
        }

        internal static Result Fetch(string url, HttpContent body)
        {
            var r = new Result();
            if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
                if (File.Exists(path)) r.data = File.ReadAllBytes(path);
                else r.networkError = "Cannot connect to destination host";
                return r;
            }
            try
            {
                using var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url) { Content = body };
                using var response = Client.Send(request);
                r.data = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                r.code = (long)response.StatusCode;
                if (r.code >= 400) r.status = r.code + " " + response.ReasonPhrase;
            }
            catch (HttpRequestException e) when (e.InnerException is SocketException s && s.SocketErrorCode == SocketError.HostNotFound)
            {
                r.networkError = "Cannot resolve destination host";
            }
            catch (HttpRequestException)
            {
                r.networkError = "Cannot connect to destination host";
            }
            catch (TaskCanceledException)
            {
                r.networkError = "Request timeout";
            }
            return r;
        }

        internal static Texture2D Texture(byte[] data)
        {
            var tex = new Texture2D(2, 2);
            return tex.LoadImage(data) ? tex : null;
        }
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public sealed class WWW
    {
        readonly Fetcher.Result result;

        public WWW(string url) { result = Fetcher.Fetch(url, null); }
        public WWW(string url, WWWForm form) { result = Fetcher.Fetch(url, new FormUrlEncodedContent(form.fields)); }

        public bool isDone => true;
        public string error => result.networkError ?? result.status;
        public string text => result.data == null ? "" : Encoding.UTF8.GetString(result.data);
        public Texture2D texture => Fetcher.Texture(result.data);
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture => Fetcher.Texture(data);
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation { }

    public sealed class UnityWebRequest : IDisposable
    {
        readonly string address;

        UnityWebRequest(string url, DownloadHandler handler) { address = url; downloadHandler = handler; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, new DownloadHandler());
        internal static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri, new DownloadHandlerTexture());

        public DownloadHandler downloadHandler { get; }
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // The fetch runs to its end before returning, blocking the caller; Unity's request
            // goes on over later frames.
            var r = Fetcher.Fetch(address, null);
            downloadHandler.data = r.data;
            isNetworkError = r.networkError != null;
            isHttpError = r.status != null;
            error = r.networkError ?? (r.status == null ? null : "HTTP/1.1 " + r.status);
            return new UnityWebRequestAsyncOperation { isDone = true };
        }

        /// <summary>
        /// Does nothing, whereas Unity's Dispose releases the request's native resources.
        /// </summary>
        public void Dispose() { }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => UnityWebRequest.GetTexture(uri);
    }
}
