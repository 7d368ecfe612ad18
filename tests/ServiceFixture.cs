using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Boss.Service;
using Mono.Data.Sqlite;
using Stubs.OutsideSystems;
using Xunit;

namespace Boss.Service.Tests
{
    /// <summary>
    /// Builds temporary SQLite databases from db/*.sql (and ORION's from stubs/ORION.sql), starts
    /// the outside-systems stand-in and the service host, each on a free loopback port.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public readonly string Root;
        public readonly string Folder;
        public readonly string ServiceUrl;
        private readonly ServiceHost host;

        public ServiceFixture()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(Root, "db")))
            {
                Root = Path.GetDirectoryName(Root.TrimEnd('/'));
            }
            Folder = Path.Combine(Path.GetTempPath(), "boss-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", Folder + "/");
            foreach (string name in new[] { "HRM", "Solvavia", "SolvaviaDaily" })
            {
                Execute(name, File.ReadAllText(Path.Combine(Root, "db", name + ".sql")));
            }
            string orion = Path.Combine(Root, "stubs", "ORION.sql");
            if (File.Exists(orion))
            {
                Execute("ORION", File.ReadAllText(orion));
            }

            // Mono builds AppSettings afresh from its cached Configuration on every read: change that.
            object system = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            KeyValueConfigurationCollection settings = ((System.Configuration.Configuration)system.GetType()
                .GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(system)).AppSettings.Settings;
            string standIn = "127.0.0.1:" + FreePort();
            ServiceUrl = "http://127.0.0.1:" + FreePort() + "/";
            foreach (string key in settings.AllKeys.Where(k => settings[k].Value.StartsWith("http://127.0.0.1:8090")))
            {
                settings[key].Value = settings[key].Value.Replace("127.0.0.1:8090", standIn);
            }
            settings["ServiceUrl"].Value = settings["IPOServiceUrl"].Value = ServiceUrl;
            settings["DocumentsPath"].Value = Folder + "/documents/";
            settings["AvatarPath"].Value = Folder + "/avatars/";

            StandIn.Start("http://" + standIn + "/", Path.Combine(Root, "stubs", "OutsideSystems", "data.json"));
            host = Program.CreateHost(ServiceUrl);
        }

        /// <summary>Runs SQL on one of the temporary databases (HRM, Solvavia, SolvaviaDaily, ORION).</summary>
        public void Execute(string database, string sql, params object[] values)
        {
            using (var connection = new SqliteConnection("data source=" + Path.Combine(Folder, database + ".db") + ";enlist=false"))
            using (var command = new SqliteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>The first column of the first row of a query on one of the databases.</summary>
        public object Scalar(string database, string sql, params object[] values)
        {
            using (var connection = new SqliteConnection("data source=" + Path.Combine(Folder, database + ".db") + ";enlist=false"))
            using (var command = new SqliteCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        /// <summary>Posts a JSON body to the running host and answers the reply text.</summary>
        public string Post(string operation, string json, string contentType = "application/json")
        {
            using (var client = new WebClient())
            {
                if (contentType != null)
                {
                    client.Headers[HttpRequestHeader.ContentType] = contentType;
                }
                return client.UploadString(ServiceUrl + operation, json);
            }
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            host.Close();
            StandIn.Stop();

            // Mono's timer thread sorts every timer it holds, disposed ones too, whenever it wakes; aborted
            // in such a sort while the runner unloads this domain, it hangs the runner. One due timer lets it
            // drop the disposed ones now; disposing that timer waits until the pass is over.
            using (var fired = new ManualResetEvent(false))
            {
                var timer = new Timer(_ => fired.Set(), null, 0, Timeout.Infinite);
                fired.WaitOne(5000);
                timer.Dispose();
            }
        }
    }

    [CollectionDefinition("service")]
    public class ServiceCollection : ICollectionFixture<ServiceFixture>
    {
    }
}
