// Stand-in for the outside systems the service calls: the BSE and NSE bidding APIs (IPO, debt,
// NCB, tender, OFS), the Accord data API and the bank's UPI check. None of them can be had here.
// One HttpListener program serves their calls at the base URLs the service's settings name
// (/bse/, /nse/, /ofs/, /accord/, /vpa/). Issue masters, credentials, allowed UPI handles and
// Accord's records come from data.json; orders live in memory. Each area's calls sit in its own
// file as [Route] methods of this class.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Stubs.OutsideSystems
{
    [AttributeUsage(AttributeTargets.Method)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string method, string path)
        {
            Method = method;
            Path = path;
        }

        public string Method { get; }
        public string Path { get; }
    }

    /// <summary>One request: its body as JSON (or text), its query and its bearer token.</summary>
    public class Call
    {
        public string Text;
        public JToken Body;
        public System.Collections.Specialized.NameValueCollection Query;
        public string Token;
        public int Status = 200;
    }

    public static partial class StandIn
    {
        public static JObject Data;
        private static readonly object Gate = new object();
        private static HttpListener listener;
        private static int counter = 1000;

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8090/",
                args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            Console.WriteLine("Outside-systems stand-in listening at " + (args.Length > 0 ? args[0] : "http://127.0.0.1:8090/"));
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Loads the data file and serves requests under prefix on a background thread.</summary>
        public static void Start(string prefix, string dataFile)
        {
            Data = JObject.Parse(File.ReadAllText(dataFile));
            var routes = typeof(StandIn).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .Select(m => new { Method = m, Route = m.GetCustomAttribute<RouteAttribute>() })
                .Where(r => r.Route != null)
                .ToDictionary(r => r.Route.Method + " " + r.Route.Path, r => r.Method);
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => Serve(context, routes));
                }
            }) { IsBackground = true }.Start();
        }

        public static void Stop()
        {
            listener?.Stop();
        }

        private static void Serve(HttpListenerContext context, Dictionary<string, MethodInfo> routes)
        {
            var call = new Call { Query = context.Request.QueryString };
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                call.Text = reader.ReadToEnd();
            }
            try
            {
                call.Body = call.Text.Length > 0 ? JToken.Parse(call.Text) : new JObject();
            }
            catch (JsonException)
            {
                call.Body = new JObject();
            }
            string auth = context.Request.Headers["Authorization"];
            call.Token = auth != null && auth.StartsWith("Bearer ") ? auth.Substring(7) : null;
            string key = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath.Trim('/');
            object reply;
            MethodInfo handler;
            if (routes.TryGetValue(key, out handler))
            {
                lock (Gate)
                {
                    reply = handler.Invoke(null, new object[] { call });
                }
            }
            else
            {
                call.Status = 404;
                reply = new { message = "no such call: " + key };
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply as string ?? JsonConvert.SerializeObject(reply));
            context.Response.StatusCode = call.Status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>The next application, order or bid number.</summary>
        public static string NextNumber()
        {
            return (++counter).ToString();
        }
    }
}
