// Stand-in for Unity's web requests (UnityEngine.WWW and UnityEngine.Networking.UnityWebRequest):
// real HTTP GETs, done before the call returns, so a coroutine that yields one goes on next frame.
using System;
using System.Buffers.Binary;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        public readonly string error;
        public readonly byte[] bytes;

        public WWW(string url)
        {
            (bytes, _, error) = Http.Get(url);
        }

        /// <summary>Takes the width and height of the downloaded PNG; a failed download gives Unity's 8x8 placeholder.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (error != null)
            {
                texture.width = texture.height = 8;
                return;
            }
            texture.width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
            texture.height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
        }

        /// <summary>The answer was read whole when the request was made, so nothing is left open.</summary>
        public void Dispose() { }
    }

    static class Http
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>The body, the HTTP status (0 when no answer came) and the error, if any.</summary>
        internal static (byte[], int, string) Get(string url)
        {
            try
            {
                using var answer = client.GetAsync(url).GetAwaiter().GetResult();
                var body = answer.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                int status = (int)answer.StatusCode;
                return (body, status, answer.IsSuccessStatusCode ? null : "HTTP/1.1 " + status + " " + answer.ReasonPhrase);
            }
            catch (Exception e)
            {
                return (null, 0, e.InnerException?.Message ?? e.Message);
            }
        }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        string url;
        public string error;
        public bool isNetworkError, isHttpError;
        public readonly DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            int status;
            (downloadHandler.data, status, error) = Http.Get(url);
            isNetworkError = status == 0;
            isHttpError = status >= 400;
            return new UnityWebRequestAsyncOperation();
        }

        /// <summary>The answer was read whole in SendWebRequest, so nothing is left open.</summary>
        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation { }

    public class DownloadHandler
    {
        public byte[] data;
        public string text => data == null ? null : Encoding.UTF8.GetString(data);
    }
}
