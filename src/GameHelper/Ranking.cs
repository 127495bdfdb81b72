/*
 * Exchanges scores with the online ranking over HTTP through WebClient: PostScore sends name and
 * score as a form, GetScore only downloads, and both answers go through Completed. Open cancels
 * any request still running before it makes the next client, and a cancelled request raises no
 * event, so only the newest of overlapping requests reports back. Completed turns the plain-text
 * answer into RankingData entries for RankingReceive, or raises RankingError with the exception
 * message. Scores stay strings the whole way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Net;

namespace GameHelper
{
    /// <summary>
    /// ランキングの1件
    /// </summary>
    public class RankingData
    {
        public string Name { get; set; }
        public string Score { get; set; }
    }

    public class RankingErrorEventArgs : EventArgs
    {
        public string Error;
    }

    public class RankingReceiveEventArgs : EventArgs
    {
        /// <summary>
        /// ランキング。上位から順に。
        /// </summary>
        public List<RankingData> data;
    }

    /// <summary>
    /// オンラインランキングとの通信。サーバのアドレスはアプリ設定の RankingUrl。
    /// </summary>
    public class Ranking
    {
        public delegate void RankingErrorHandler(object sender, RankingErrorEventArgs e);
        public delegate void RankingReceiveHandler(object sender, RankingReceiveEventArgs e);

        public event RankingErrorHandler RankingError;
        public event RankingReceiveHandler RankingReceive;

        /// <summary>
        /// The latest client, kept so that Cancel and Open can stop its request.
        /// </summary>
        WebClient client;

        /// <summary>
        /// スコアを送信し、返ってきたランキングを受け取る
        /// </summary>
        public void PostScore(string name, string score)
        {
            WebClient web = Open();
            web.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            // e.Result is passed as a lambda so Completed reads it only after ruling out cancel
            // and error, since WebClient throws on Result in those cases; one method serves both
            // upload and download this way.
            web.UploadStringCompleted += (sender, e) => Completed(e, () => e.Result);
            // Escaping keeps an & or = in a name from splitting the form fields, e.g. "A&B" is
            // sent as "A%26B".
            web.UploadStringAsync(Url, "name=" + Uri.EscapeDataString(name) + "&score=" + Uri.EscapeDataString(score));
        }

        /// <summary>
        /// ランキングを受け取る
        /// </summary>
        public void GetScore()
        {
            WebClient web = Open();
            web.DownloadStringCompleted += (sender, e) => Completed(e, () => e.Result);
            web.DownloadStringAsync(Url);
        }

        /// <summary>
        /// 送信中の要求を取り消す。イベントは起きない。
        /// </summary>
        public void Cancel()
        {
            if (client != null)
            {
                client.CancelAsync();
            }
        }

        static Uri Url
        {
            // Read from the app settings on every request; a missing RankingUrl makes the Uri
            // constructor throw.
            get { return new Uri(ConfigurationManager.AppSettings["RankingUrl"]); }
        }

        WebClient Open()
        {
            Cancel();
            client = new WebClient();
            // UTF-8 both ways, so non-ASCII names go out and come back intact.
            client.Encoding = System.Text.Encoding.UTF8;
            return client;
        }

        //1行に「名前<TAB>スコア」
        void Completed(AsyncCompletedEventArgs e, Func<string> result)
        {
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error != null)
            {
                if (RankingError != null)
                {
                    RankingError(this, new RankingErrorEventArgs { Error = e.Error.Message });
                }
                return;
            }
            List<RankingData> data = new List<RankingData>();
            // An answer of Marisa<TAB>12000, newline, Alice<TAB>9000, newline yields two entries
            // in that order; the empty piece after the final newline is skipped.
            foreach (string line in result().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] fields = line.Split('\t');
                data.Add(new RankingData { Name = fields[0], Score = fields[1] });
            }
            if (RankingReceive != null)
            {
                RankingReceive(this, new RankingReceiveEventArgs { data = data });
            }
        }
    }
}
