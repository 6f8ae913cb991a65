// Stand-in for the cross-promotion ad server that AdsLoader asks, on 127.0.0.1: it answers the
// script's request with a JSON array holding the entry it is given (ad.json beside it; an empty
// entry gives an empty array) and serves that entry's image (ad.png, a blank placeholder).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public class AdServer
{
    public const string AdsPath = "/api/GameAds/getGameAds.php";
    readonly HttpListener listener = new HttpListener();
    readonly byte[] image;
    public readonly string address;
    public string entry;

    public AdServer(string folder)
    {
        entry = File.ReadAllText(Path.Combine(folder, "ad.json")).Trim();
        image = File.ReadAllBytes(Path.Combine(folder, "ad.png"));
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        listener.Prefixes.Add(address);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    void Serve()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath;
            byte[] body = null;
            if (path == AdsPath)
            {
                string auth = context.Request.Headers["Authorization"] ?? "";
                string user = auth.StartsWith("Basic ") ? Encoding.Latin1.GetString(Convert.FromBase64String(auth.Substring(6))).Split(':')[0] : "";
                Console.WriteLine("Ad server: GET " + path + " for user " + user);
                body = Encoding.UTF8.GetBytes("[" + Resolve(entry) + "]");
            }
            else if (path == "/ad.png")
            {
                Console.WriteLine("Ad server: GET " + path);
                body = image;
            }
            context.Response.StatusCode = body == null ? 404 : 200;
            context.Response.OutputStream.Write(body ?? new byte[0]);
            context.Response.Close();
        }
    }

    // The entry's image names a file of this server; the reply gives its full address.
    string Resolve(string json)
    {
        if (json.Length == 0)
        {
            return json;
        }
        JsonNode node = JsonNode.Parse(json);
        node["image"] = address + (string)node["image"];
        return node.ToJsonString();
    }
}
