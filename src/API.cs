/*
 * Sends every request through Call, which posts the action, the GUID setting, the language, the
 * key once one is held, and the caller's name/value pairs to one URL, then reads the UTF-8 JSON
 * reply into an APIResponse. Authenticate keeps the credentials for the parameterless overload
 * and, on success, stores the key in the static api_key, so later calls of every instance send it.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using DotRas;
using CallaVan.Properties;

namespace CallaVan {
	/// <summary>
	/// The provider's web API: each call POSTs its form fields to the API's URL and reads a JSON answer.
	/// </summary>
	public class API {
		/// <summary>
		/// Shared by every instance; HasAuth is true only after a successful Authenticate has
		/// stored a non-empty key.
		/// </summary>
		public static string api_key = "";

		private readonly string url;
		private readonly string lang;
		private string username;
		private string password;

		public API(string url, MainForm form, string lang) {
			this.url = url;
			this.lang = lang;
		}

		public static bool HasAuth { get { return api_key.Length > 0; } }

		/// <summary>The answer of the last successful authentication.</summary>
		public APIResponse TimeLeft { get; private set; }

		public AccessPointOption[] AccessPoints { get; private set; }

		public APIResponse Authenticate(string username, string password) {
			this.username = username;
			this.password = password;
			APIResponse response = Call("authenticate", "username", username, "password", password);
			// On failure the key, TimeLeft and AccessPoints keep their earlier values.
			if (response.ok) {
				api_key = response.key;
				TimeLeft = response;
				AccessPoints = response.access_points;
			}
			return response;
		}

		public APIResponse Authenticate() {
			return Authenticate(username, password);
		}

		public APIResponse Register(string username, string password, string email) {
			return Call("register", "username", username, "password", password, "email", email);
		}

		public void LogStart() {
			Call("log_start");
		}

		public void LogError(Exception exception, string username) {
			RasException rasException = exception as RasException;
			// The code is the RAS error code for a RasException, else 0.
			Call("log_error", "username", username, "code", (rasException != null ? rasException.ErrorCode : 0).ToString(), "message", exception.Message);
		}

		public APIResponse GetAds() {
			return Call("ads");
		}

		public APIResponse AccountIP(string protocol) {
			return Call("account_ip", "protocol", protocol);
		}

		public void AfterDisconnect() {
			Call("after_disconnect");
		}

		private APIResponse Call(string action, params string[] fields) {
			NameValueCollection values = new NameValueCollection();
			values["action"] = action;
			values["guid"] = Settings.Default.GUID;
			values["lang"] = lang;
			if (HasAuth) {
				values["key"] = api_key;
			}
			// The fields alternate name and value, so ("protocol", "PPTP") sets protocol=PPTP; an
			// odd count throws IndexOutOfRangeException, and a repeated name overwrites action,
			// guid or lang.
			for (int i = 0; i < fields.Length; i += 2) {
				values[fields[i]] = fields[i + 1];
			}
			using (WebClient client = new WebClient()) {
				// A network or HTTP failure throws WebException to the caller; JSON names absent
				// from the reply leave their fields false, null or 0.
				string answer = Encoding.UTF8.GetString(client.UploadValues(url, "POST", values));
				return new JavaScriptSerializer().Deserialize<APIResponse>(answer);
			}
		}
	}
}
