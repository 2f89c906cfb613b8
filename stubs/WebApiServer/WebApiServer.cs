// Stand-in for the cloud services of 004's web brands (Topcon TAP, PTx FarmENGAGE), which can't be had: a small HTTP
// server on this machine only (127.0.0.1) that serves the resources held in the data file it is given.
// Usage: WebApiServer <port> <data.json>. The data file is one JSON object: each key a resource path with its query
// ("organizations", "organizations/o1/guidanceLines?fieldId=t1", "token", ...), each value the body served for it (a
// string is served as plain text, anything else as JSON). Any other path answers 404. A POST (003's map publishing)
// keeps its body as a new resource, <path>/<number>, and answers that resource's address. It stops when its standard
// input closes.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace WebApiServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: WebApiServer <port> <data.json>");
                return 2;
            }
            var data = JObject.Parse(File.ReadAllText(args[1]));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            new Thread(() => { Console.In.ReadToEnd(); listener.Stop(); }) { IsBackground = true }.Start();
            Console.WriteLine("listening");
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { break; }
                catch (ObjectDisposedException) { break; }
                var key = Uri.UnescapeDataString(context.Request.Url.PathAndQuery.TrimStart('/'));
                var value = data[key];
                byte[] body;
                if (context.Request.HttpMethod == "POST")
                {
                    string posted = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    string added = key.TrimEnd('/') + "/" + (data.Count + 1);
                    data[added] = posted;
                    context.Response.StatusCode = 201;
                    context.Response.ContentType = "text/plain";
                    body = Encoding.UTF8.GetBytes("http://127.0.0.1:" + int.Parse(args[0]) + "/" + added);
                }
                else if (value == null)
                {
                    context.Response.StatusCode = 404;
                    body = Encoding.UTF8.GetBytes("Not found: " + key);
                }
                else
                {
                    context.Response.ContentType = value.Type == JTokenType.String ? "text/plain" : "application/json";
                    body = Encoding.UTF8.GetBytes(value.Type == JTokenType.String ? (string)value : value.ToString());
                }
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            return 0;
        }
    }
}
