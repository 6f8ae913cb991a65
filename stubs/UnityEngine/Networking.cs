// Stand-in for Unity's web requests (UnityWebRequest, WWW), handed on to HttpClient. A request
// is done when its reply is in; a host that can't be reached gives an empty reply.
using System;
using System.Net.Http;

namespace UnityEngine.Networking
{
    public class UnityWebRequest
    {
        internal static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
        readonly HttpRequestMessage request;
        public DownloadHandler downloadHandler = new DownloadHandler();

        UnityWebRequest(string url)
        {
            request = new HttpRequestMessage(HttpMethod.Get, url);
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri);

        public void SetRequestHeader(string name, string value) => request.Headers.TryAddWithoutValidation(name, value);

        public AsyncOperation Send()
        {
            // Blocks until the reply is in and hands back a finished operation, unlike Unity,
            // whose request runs on over later frames; a failed request leaves empty text rather
            // than an error.
            downloadHandler.text = System.Text.Encoding.UTF8.GetString(Fetch(request));
            return new AsyncOperation { progress = 1, isDone = true };
        }

        internal static byte[] Fetch(HttpRequestMessage request)
        {
            try
            {
                return client.Send(request).EnsureSuccessStatusCode().Content.ReadAsByteArrayAsync().Result;
            }
            catch (Exception)
            {
                return new byte[0];
            }
        }
    }

    public class DownloadHandler
    {
        public string text = "";
    }
}

namespace UnityEngine
{
    public class WWW
    {
        public readonly Texture2D texture;

        public WWW(string url)
        {
            Networking.UnityWebRequest.Fetch(new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url));
            texture = new Texture2D { name = url };
        }
    }
}
