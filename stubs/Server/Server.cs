// Stand-in for the publication service's web API: `Server.exe [port]` serves, on 127.0.0.1, the calls that the
// add-in makes (its API key, its list of workspaces and publications, a publication's email HTML), answered from
// the accounts in accounts.json beside it.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;

namespace PublicationServer
{
    public class Account
    {
        public string email, password, apiKey;
        public Workspace[] workspaces;
    }

    public class Workspace
    {
        public string name;
        public Publication[] pubs;
    }

    public class Publication
    {
        public string id, title, body;
    }

    public sealed class Server : IDisposable
    {
        public const int DefaultPort = 8765;
        readonly HttpListener listener = new HttpListener();

        public Server(int port, string dataFile)
        {
            Accounts = JsonConvert.DeserializeObject<Account[]>(File.ReadAllText(dataFile));
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public Account[] Accounts { get; }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
            new Server(port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "accounts.json"));
            Console.WriteLine("Publication service stand-in on http://127.0.0.1:" + port + "/api/v2/");
            Thread.Sleep(Timeout.Infinite);
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                int status = 200;
                string text;
                try { text = Answer(context.Request); }
                catch (HttpError error) { status = error.Status; text = error.Message; }
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                context.Response.StatusCode = status;
                context.Response.ContentType = text.StartsWith("{") ? "application/json" : text.StartsWith("<") ? "text/html" : "text/plain";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        string Answer(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            var query = request.QueryString;
            if (path == "/api/v2/me/apikey")
            {
                string password = query["pw"] ?? "";
                if (query["base64pw"] == "true")
                    password = Encoding.UTF8.GetString(Convert.FromBase64String(password));
                Account account = Accounts.FirstOrDefault(a =>
                    string.Equals(a.email, query["email"], StringComparison.OrdinalIgnoreCase) && a.password == password);
                if (account == null) throw new HttpError(401, "Wrong email or password.");
                return account.apiKey;
            }
            if (path == "/api/v2/publications/listbasic")
            {
                Account account = Authorized(request);
                return JsonConvert.SerializeObject(new
                {
                    data = account.workspaces.Select(w => new { w.name, pubs = w.pubs.Select(p => new { p.id, p.title }) })
                });
            }
            Match html = Regex.Match(path, @"^/api/v2/publications/(\d+)/html/email$");
            if (html.Success)
            {
                Publication pub = Authorized(request).workspaces.SelectMany(w => w.pubs).FirstOrDefault(p => p.id == html.Groups[1].Value);
                if (pub == null) throw new HttpError(404, "No such publication.");
                return EmailHtml(pub, query["markers"] == "true");
            }
            throw new HttpError(404, "Not found.");
        }

        /// <summary>The key is the password of Basic authentication, the user name empty.</summary>
        Account Authorized(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"] ?? "";
            string key = null;
            if (header.StartsWith("Basic "))
            {
                string pair = Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6)));
                key = pair.Substring(pair.IndexOf(':') + 1);
            }
            Account account = Accounts.FirstOrDefault(a => key != null && a.apiKey == key);
            if (account == null) throw new HttpError(401, "Unknown API key.");
            return account;
        }

        /// <summary>The publication in its container table: its style, title, body, links and open tracker, and,
        /// with markers, a last row holding the end marker.</summary>
        static string EmailHtml(Publication pub, bool markers)
        {
            string site = "https://jalnelio.it/";
            return "<table class=\"jalnelioemailcontainer\" width=\"100%\"><tr><td>"
                + "<style>.ttl { font-size: 26px } .dscr { font-size: 16px }</style>"
                + "<h1 class=\"ttl\"><a href=\"" + site + "c/" + pub.id + "/title\">" + WebUtility.HtmlEncode(pub.title) + "</a></h1>"
                + "<div class=\"dscr\">" + pub.body + "</div>"
                + "<p><a class=\"cta_button\" href=\"" + site + "c/" + pub.id + "/read\">Read online</a></p>"
                + "<img src=\"" + site + "open/email/" + pub.id + "/email-open-pixel.gif\" width=\"1\" height=\"1\" alt=\"\">"
                + "</td></tr>"
                + (markers ? "<tr><td style=\"display:none\">*--*#|#*--*</td></tr>" : "")
                + "</table>";
        }

        public void Dispose()
        {
            listener.Close();
        }

        class HttpError : Exception
        {
            public HttpError(int status, string message) : base(message) { Status = status; }
            public int Status { get; }
        }
    }
}
