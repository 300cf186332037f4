/*
 * Checks the news feed download from end to end. One test serves a two-article JSON feed from a
 * loopback socket and expects a single success report and both parsed titles. The other points at
 * a port with no listener and expects a failure report, a logged connection error and a second
 * attempt about eight seconds later. Both tests subscribe to the download event after Boot and run
 * frames until a report arrives.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using JaldeNia.Example;
using Xunit;

namespace JaldeNia.Tests
{
    public class NewsTests : LauncherTest
    {
        /// <summary>
        /// Every bool passed to the download event, in order: true after the feed was fetched,
        /// false after a failed fetch.
        /// </summary>
        private readonly List<bool> m_reports = new List<bool>();

        [Fact]
        public void The_news_feed_is_fetched_and_kept()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint to
            // build the feed URL.
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            _ = Task.Run(() =>
            {
                using var client = server.AcceptTcpClient();
                var stream = client.GetStream();
                // Waits for at least one byte of the request before answering, so the reply is not
                // written before the client has sent anything; the request itself is never
                // checked.
                stream.ReadAtLeast(new byte[8192], 1);
                var body = Encoding.UTF8.GetBytes("{\"News\":[{\"Title\":\"Season two\"},{\"Title\":\"Patch notes\"}]}");
                stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 200 OK\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
                stream.Write(body);
            });
            Launcher.Boot($"http://127.0.0.1:{((IPEndPoint)server.LocalEndpoint).Port}/news.json");
            NewsManager.OnNewsArticleDownloaded += m_reports.Add;

            // Thirty seconds of 10 ms frames is only an upper bound; the loop stops as soon as the
            // first report arrives.
            Run(30, 0.01f, () => m_reports.Count > 0);
            server.Stop();

            Assert.Equal(new[] { true }, m_reports);
            Assert.Equal(new[] { "Season two", "Patch notes" }, Singleton<NewsManager>.Instance.News.News.Select(n => n.Title));
        }

        [Fact]
        public void A_failed_fetch_is_reported_and_tried_again_eight_seconds_later()
        {
            Launcher.Boot(ClosedNewsUrl);
            NewsManager.OnNewsArticleDownloaded += m_reports.Add;

            Run(30, 0.01f, () => m_reports.Count > 0);
            Assert.Equal(new[] { false }, m_reports);
            Assert.Contains("Error: Connection refused (127.0.0.1:9)", m_log.ToString());

            // 7.5 s in 0.5 s steps stays short of the eight-second retry, so the count must still
            // be one; the next run then waits for the second failure.
            Run(7.5f, 0.5f);
            Assert.Single(m_reports);
            Run(30, 0.01f, () => m_reports.Count > 1);
            Assert.Equal(new[] { false, false }, m_reports);
        }
    }
}
