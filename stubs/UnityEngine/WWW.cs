// Stand-in for Unity's WWW: not Unity. A real HTTP GET of its URL through an HttpClient, which
// honours the http_proxy setting. It stands in UnityEngine.Networking so that the scripts'
// `using UnityEngine.Networking;` resolves.
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class WWW
    {
        static HttpClient client = new HttpClient();
        Task<string> request;

        // null, or why the request failed (no network, or the server's error status)
        public string error;

        public WWW(string url)
        {
            request = get(url);
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        // the body, "" when the request failed
        public string text
        {
            get { return request.Result; }
        }

        public static string EscapeURL(string s)
        {
            return WebUtility.UrlEncode(s);
        }

        async Task<string> get(string url)
        {
            try
            {
                return await client.GetStringAsync(url);
            }
            catch (System.Exception e)
            {
                error = e.Message;
                return "";
            }
        }
    }
}
