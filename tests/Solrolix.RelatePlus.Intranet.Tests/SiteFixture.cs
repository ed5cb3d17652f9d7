/*
 * Runs the site for the "Site" test collection. It picks a free local port, finds the directory
 * holding site.sh by walking up from the test binaries, and runs "site.sh start" with that port.
 * Dispose runs "site.sh stop". SignedIn gives a fresh SiteClient logged in as a seeded user.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Solrolix.RelatePlus.Intranet.Tests
{
    /// <summary>
    /// Starts the site with the README start command on a free port, and stops it after the tests.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public SiteFixture()
        {
            // Binding port 0 lets the system choose a free port; the listener is stopped at once
            // so the site can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            RootDirectory = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(RootDirectory, "site.sh")))
            {
                // The base directory ends with '/', and trimming it makes GetDirectoryName return
                // the parent instead of the same directory.
                RootDirectory = Path.GetDirectoryName(RootDirectory.TrimEnd('/'));
            }

            // A nonzero exit code from the start script fails the fixture, and so every test in
            // the collection.
            if (Run("start") != 0)
            {
                throw new InvalidOperationException("./site.sh start failed");
            }
        }

        public int Port { get; private set; }

        public string RootDirectory { get; private set; }

        public string BaseUrl
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        /// <summary>A new client signed in through the login page as a seeded user (password = user name).</summary>
        public SiteClient SignedIn(string userName)
        {
            var client = new SiteClient(this);
            // A successful login answers with a 302 redirect.
            Assert.Equal(302, client.SignIn(userName, userName).Status);
            return client;
        }

        public void Dispose()
        {
            Run("stop");
        }

        private int Run(string command)
        {
            var info = new ProcessStartInfo("bash", "site.sh " + command) { WorkingDirectory = RootDirectory, UseShellExecute = false };
            // The script gets the chosen port through SITE_PORT.
            info.EnvironmentVariables["SITE_PORT"] = Port.ToString();
            using (var process = Process.Start(info))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }

    /// <summary>
    /// As an ICollectionFixture, one SiteFixture is created for all classes in the "Site"
    /// collection and disposed after them; xUnit runs those classes one after another.
    /// </summary>
    [CollectionDefinition("Site")]
    public class SiteCollection : ICollectionFixture<SiteFixture>
    {
    }
}
