// Stand-in for UnityEngine.WWW: new WWW(url, postData) sends the POST. error is null on success
// and holds the failure's text otherwise; text holds the answer. Reading either waits for it.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<string[]> request;

        public WWW(string url, byte[] postData)
        {
            request = Send(url, postData);
        }

        static async Task<string[]> Send(string url, byte[] postData)
        {
            try
            {
                ByteArrayContent content = new ByteArrayContent(postData);
                content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                HttpResponseMessage response = await client.PostAsync(url, content);
                string body = await response.Content.ReadAsStringAsync();
                return new[] { response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase, body };
            }
            catch (System.Exception e)
            {
                return new[] { e.Message, string.Empty };
            }
        }

        public bool isDone { get { return request.IsCompleted; } }

        public string error { get { return request.Result[0]; } }

        public string text { get { return request.Result[1]; } }

        internal void Wait() { request.Wait(); }
    }
}
