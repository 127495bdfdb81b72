// A stand-in for the game's online ranking server, which can't be had here.
// It keeps the ranking in memory: GET answers it; a POST of the form
// name=..&score=.. stores the entry and answers it. The answer is plain text,
// one "name<TAB>score" a line, best first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace RankingServer
{
    public class Program
    {
        const string DefaultPrefix = "http://localhost:8080/ranking/";

        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args.Length > 0 ? args[0] : DefaultPrefix);
            listener.Start();
            Console.WriteLine("Ranking server stand-in on " + listener.Prefixes.First());
            Serve(listener);
        }

        /// <summary>
        /// Answers requests until the listener is stopped.
        /// </summary>
        public static void Serve(HttpListener listener)
        {
            List<KeyValuePair<string, long>> ranking = new List<KeyValuePair<string, long>>();
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                if (context.Request.HttpMethod == "POST")
                {
                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    Dictionary<string, string> form = new Dictionary<string, string>();
                    foreach (string pair in body.Split('&'))
                    {
                        string[] field = pair.Split(new[] { '=' }, 2);
                        form[field[0]] = field.Length > 1 ? Uri.UnescapeDataString(field[1].Replace('+', ' ')) : "";
                    }
                    long score;
                    if (!form.ContainsKey("name") || !form.ContainsKey("score") || !long.TryParse(form["score"], out score))
                    {
                        context.Response.StatusCode = 400;
                        context.Response.Close();
                        continue;
                    }
                    ranking.Add(new KeyValuePair<string, long>(form["name"], score));
                    ranking = ranking.OrderByDescending(entry => entry.Value).ToList();
                }
                byte[] answer = Encoding.UTF8.GetBytes(string.Concat(ranking.Select(entry => entry.Key + "\t" + entry.Value + "\n")));
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.Close(answer, false);
            }
        }
    }
}
