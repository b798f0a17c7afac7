// Stand-in for the provider's account, billing and ad server, written from CallaVan's API calls: the web
// API at any POST, and the web site's flags at GET /img/flags/<code>.gif. Accounts live in memory, get a
// fixed free time, and are never paid. Run: ApiServer.exe [port], the settings' port by default.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Script.Serialization;

namespace ApiServer {
	public static class Server {
		public const int DefaultPort = 8714;
		public const int FreeSeconds = 3600;

		private class Account {
			public string Password;
			public int SecondsLeft;
			public string From;
			public DateTime? ConnectedAt;
		}

		private static readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
		private static readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
		private static int nextAd;

		private static readonly object[] accessPoints = {
			new Dictionary<string, object> {
				{ "address", "localhost" }, { "display", "This machine" }, { "location", "local" },
				{ "capable", new[] { "PPTP", "L2TP", "SSTP", "IKEv2" } }
			},
			// The .invalid domain never resolves, so a dial to it fails.
			new Dictionary<string, object> {
				{ "address", "vpn.unreachable.invalid" }, { "display", "Unreachable" }, { "location", "none" },
				{ "capable", new[] { "PPTP", "L2TP" } }
			}
		};

		private static readonly string[][] ads = {
			new[] { "More time", "Free time runs out: extend it on the web site.", "payment.php" },
			new[] { "Invite a friend", "Share the program with a friend.", "" }
		};

		public static void Main(string[] args) {
			int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
			Start(port);
			Console.WriteLine("API stand-in listening on http://localhost:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}

		public static HttpListener Start(int port) {
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
			new Thread(() => {
				while (listener.IsListening) {
					try {
						HttpListenerContext context = listener.GetContext();
						ThreadPool.QueueUserWorkItem(state => Serve(context, port));
					}
					catch (Exception) {
					}
				}
			}) { IsBackground = true }.Start();
			return listener;
		}

		private static void Serve(HttpListenerContext context, int port) {
			HttpListenerRequest request = context.Request;
			byte[] body;
			if (request.HttpMethod == "POST") {
				Dictionary<string, string> fields = new Dictionary<string, string>();
				using (StreamReader reader = new StreamReader(request.InputStream)) {
					foreach (string pair in reader.ReadToEnd().Split('&')) {
						string[] parts = pair.Split('=');
						fields[WebUtility.UrlDecode(parts[0])] = parts.Length > 1 ? WebUtility.UrlDecode(parts[1]) : "";
					}
				}
				Dictionary<string, object> answer;
				lock (accounts) {
					answer = Answer(fields, request.RemoteEndPoint.Address.ToString(), "http://localhost:" + port + "/");
				}
				body = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(answer));
				context.Response.ContentType = "application/json";
			}
			else if (request.Url.AbsolutePath.StartsWith("/img/flags/")) {
				// A blank flag of the size the program shows.
				using (Bitmap flag = new Bitmap(16, 11))
				using (Graphics graphics = Graphics.FromImage(flag))
				using (MemoryStream stream = new MemoryStream()) {
					graphics.Clear(Color.LightGray);
					flag.Save(stream, ImageFormat.Gif);
					body = stream.ToArray();
				}
				context.Response.ContentType = "image/gif";
			}
			else {
				body = Encoding.UTF8.GetBytes(request.Url.AbsolutePath + ": this stand-in serves no pages; it takes no payment and sends no mail.");
				context.Response.ContentType = "text/plain";
			}
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		private static Dictionary<string, object> Answer(Dictionary<string, string> fields, string from, string webUrl) {
			Dictionary<string, object> answer = new Dictionary<string, object> { { "ok", true } };
			string action = Field(fields, "action");
			Account account;
			sessions.TryGetValue(Field(fields, "key"), out account);
			switch (action) {
				case "register": {
					string username = Field(fields, "username");
					if (username.Length == 0) {
						return Refuse(answer, "username", "Enter a user name.");
					}
					if (accounts.ContainsKey(username)) {
						return Refuse(answer, "username", "This user name is taken.");
					}
					if (!Field(fields, "email").Contains("@")) {
						return Refuse(answer, "email", "Enter a valid e-mail address.");
					}
					if (Field(fields, "password").Length < 6) {
						return Refuse(answer, "password", "The password needs at least 6 characters.");
					}
					accounts[username] = new Account { Password = fields["password"], SecondsLeft = FreeSeconds };
					return answer;
				}
				case "authenticate": {
					if (!accounts.TryGetValue(Field(fields, "username"), out account) || account.Password != Field(fields, "password")) {
						return Refuse(answer, "password", "Wrong user name or password.");
					}
					if (account.SecondsLeft <= 0) {
						return Refuse(answer, "", "The free time of this account is used up.");
					}
					string key = Guid.NewGuid().ToString("N");
					sessions[key] = account;
					account.From = from;
					answer["key"] = key;
					answer["is_free"] = true;
					answer["time_left"] = "s" + account.SecondsLeft;
					answer["last_payment"] = "";
					answer["last_payment_method"] = "";
					answer["access_points"] = accessPoints;
					return answer;
				}
				case "account_ip":
					if (account == null) {
						return Refuse(answer, "key", "Log in first.");
					}
					account.ConnectedAt = DateTime.Now;
					answer["ip"] = account.From;
					answer["new_ip"] = from;
					answer["ip_country"] = answer["new_ip_country"] = answer["ip_flag"] = answer["new_ip_flag"] = "";
					return answer;
				case "after_disconnect":
					if (account != null && account.ConnectedAt != null) {
						account.SecondsLeft -= (int)(DateTime.Now - account.ConnectedAt.Value).TotalSeconds;
						account.ConnectedAt = null;
					}
					return answer;
				case "ads": {
					string[] ad = ads[nextAd++ % ads.Length];
					answer["ads_title"] = ad[0];
					answer["ads_message"] = ad[1];
					answer["ads_url"] = webUrl + ad[2];
					answer["ads_display"] = 10;
					answer["ads_delay"] = 60;
					return answer;
				}
				case "log_start":
				case "log_error":
					Console.WriteLine(action + " " + Field(fields, "guid") + " " + Field(fields, "username") + " " +
						Field(fields, "code") + " " + Field(fields, "message"));
					return answer;
				default:
					return Refuse(answer, "action", "Unknown action.");
			}
		}

		private static string Field(Dictionary<string, string> fields, string name) {
			string value;
			return fields.TryGetValue(name, out value) ? value : "";
		}

		private static Dictionary<string, object> Refuse(Dictionary<string, object> answer, string field, string text) {
			answer["ok"] = false;
			answer["wrong_field"] = field;
			answer["wrong_text"] = text;
			return answer;
		}
	}
}
