// Stand-in for the outside servers the program talks to (tax authorities, e-invoice exchanges, cloud sync, mail, rates).
// One HTTP listener on 127.0.0.1; each service is a class implementing IService, found by reflection, and answers
// the requests whose path starts with its prefix. What the services keep lives under the data folder.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Servers
{
    public interface IService
    {
        /// <summary>First path segment, e.g. "/cis/".</summary>
        string Prefix { get; }
        /// <summary>Called once before the listener starts; may start its own listeners (e.g. SMTP).</summary>
        void Start(string dataFolder);
        void Handle(HttpListenerContext context);
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = int.Parse(Environment.GetEnvironmentVariable("STUB_SERVERS_PORT") ?? "8090");
            string data = Environment.GetEnvironmentVariable("STUB_SERVERS_DATA")
                ?? Path.Combine(Path.GetTempPath(), "almenix-servers");
            Directory.CreateDirectory(data);
            var services = Assembly.GetExecutingAssembly().GetTypes()
                .Where(t => typeof(IService).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
                .Select(t => (IService)Activator.CreateInstance(t)).ToList();
            foreach (var s in services)
            {
                string folder = Path.Combine(data, s.Prefix.Trim('/'));
                Directory.CreateDirectory(folder);
                s.Start(folder);
            }
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"stand-in servers on http://127.0.0.1:{port}/: " + string.Join(", ", services.Select(s => s.Prefix)));
            while (true)
            {
                var ctx = listener.GetContext();
                Task.Run(() =>
                {
                    try
                    {
                        var service = services.FirstOrDefault(s => ctx.Request.Url.AbsolutePath.StartsWith(s.Prefix, StringComparison.OrdinalIgnoreCase));
                        if (service == null) { ctx.Response.StatusCode = 404; }
                        else service.Handle(ctx);
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine(ex);
                        try { ctx.Response.StatusCode = 500; } catch { }
                    }
                    finally { try { ctx.Response.Close(); } catch { } }
                });
            }
        }
    }
}
