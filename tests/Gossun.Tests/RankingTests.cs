/*
 * Runs Ranking against RankingServer.Program.Serve on a background thread and checks the ranking
 * order and the error path. The events come from WebClient completion callbacks, so the handlers
 * add to a BlockingCollection and Wait blocks up to ten seconds for each one.
 */
using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Threading;
using GameHelper;
using Xunit;

namespace Gossun.Tests
{
    public class RankingTests
    {
        static T Wait<T>(BlockingCollection<T> events)
        {
            T e;
            Assert.True(events.TryTake(out e, 10000), "no answer from the ranking");
            return e;
        }

        [Fact]
        public void PostedScoresComeBackBestFirst()
        {
            HttpListener listener = new HttpListener();
            // The same RankingUrl setting that Ranking reads, so the client reaches this listener.
            listener.Prefixes.Add(ConfigurationManager.AppSettings["RankingUrl"]);
            listener.Start();
            new Thread(() => RankingServer.Program.Serve(listener)) { IsBackground = true }.Start();
            try
            {
                Ranking ranking = new Ranking();
                BlockingCollection<RankingReceiveEventArgs> received = new BlockingCollection<RankingReceiveEventArgs>();
                ranking.RankingReceive += (sender, e) => received.Add(e);

                ranking.PostScore("Alice", "9000");
                // Each PostScore cancels a request still running, and a cancelled one raises
                // nothing, so the test waits before posting again.
                Wait(received);
                ranking.PostScore("Marisa", "12000");
                var posted = Wait(received).data.Select(entry => entry.Name + " " + entry.Score);
                // 12000 beats 9000, so the later post comes first.
                Assert.Equal(new[] { "Marisa 12000", "Alice 9000" }, posted);

                ranking.GetScore();
                Assert.Equal(posted, Wait(received).data.Select(entry => entry.Name + " " + entry.Score));
            }
            finally
            {
                // Stopping the listener makes GetContext throw, which ends Serve's loop.
                listener.Stop();
            }
        }

        [Fact]
        public void UnreachableServerRaisesRankingError()
        {
            Ranking ranking = new Ranking();
            BlockingCollection<RankingErrorEventArgs> errors = new BlockingCollection<RankingErrorEventArgs>();
            ranking.RankingError += (sender, e) => errors.Add(e);

            // No server is started in this test, so the request fails and reports through
            // RankingError.
            ranking.GetScore();
            Assert.NotEmpty(Wait(errors).Error);
        }
    }
}
