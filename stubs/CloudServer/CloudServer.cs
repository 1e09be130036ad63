// Stand-in for the game's cloud-save server, not the real one: it listens on 127.0.0.1, takes a
// posted JSON request, keeps the player's data that it carries (the Data map, per User) and
// answers. A request that it can't read gets 400.
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using Newtonsoft.Json.Linq;

public class CloudServer
{
    readonly HttpListener listener = new HttpListener();

    /// <summary>The data kept for each user.</summary>
    public readonly Dictionary<string, Dictionary<string, string>> Saved = new Dictionary<string, Dictionary<string, string>>();

    public string Url { get; private set; }

    public CloudServer(int port)
    {
        Url = "http://127.0.0.1:" + port + "/";
        listener.Prefixes.Add(Url);
    }

    public void Start()
    {
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop() { listener.Close(); }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (HttpListenerException) { return; }
            catch (System.ObjectDisposedException) { return; }
            int status = 200;
            try
            {
                JObject post = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                Dictionary<string, string> data = ((JObject)post["Data"]).ToObject<Dictionary<string, string>>();
                lock (Saved) Saved[(string)post["User"] ?? string.Empty] = data;
            }
            catch (System.Exception)
            {
                status = 400;
            }
            context.Response.StatusCode = status;
            using (StreamWriter writer = new StreamWriter(context.Response.OutputStream))
            {
                writer.Write(status == 200 ? "OK" : "Bad request");
            }
        }
    }
}
