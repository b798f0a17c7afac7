/*
 * Drives MainForm's account screens through the Window helper, which runs the form on its own
 * thread and reaches its private fields by name. Each window test first resets the stored login
 * with Window.FirstStart, and most register a fresh account on the local API server so that no two
 * tests share a user. Clicks are posted to the form's thread and return at once, so each check
 * after one waits through Window.Until or Window.Message. The last three tests call the time
 * helpers on a bare MainForm and call the Localizer directly, with no running window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CallaVan.Properties;
using Xunit;

namespace CallaVan.Tests {
	public class AccountTests {
		[Fact]
		public void RegisterRefusesThenFillsTheLogin() {
			Window.FirstStart(true);
			// taken is already registered on the server. The new name takes eight hex digits of a
			// GUID, so reruns against the same server do not collide.
			string taken = Window.NewAccount(), username = "new" + Guid.NewGuid().ToString("N").Substring(0, 8);
			using (Window window = new Window()) {
				// The handler is invoked by reflection with a null sender and null args. The terms
				// form then opens on the window's thread, so it is found through
				// Application.OpenForms and closed with Invoke on that thread.
				window.Call("TermsLink_LinkClicked", null, null);
				TermsForm terms = null;
				Window.Until(() => (terms = Application.OpenForms.OfType<TermsForm>().FirstOrDefault()) != null);
				Assert.StartsWith("Terms of use", terms.Controls.OfType<TextBox>().Single().Text);
				terms.Invoke(new MethodInvoker(terms.Close));

				// Every field is filled, but the terms box is unchecked and the passwords differ.
				// The terms message is expected first, so the terms check must come before the
				// password comparison.
				window.Type("RegUsername", taken);
				window.Type("RegEmail", "someone@example.org");
				window.Type("RegPassword", "secret1");
				window.Type("RegConfirm", "secret2");
				window.Click("RegisterButton");
				Assert.Equal("Please accept the terms of use.", Window.Message());

				// The setter runs through Read so that it finishes on the form's thread before the
				// click is posted.
				window.Read(() => window.Get<CheckBox>("AcceptTerms").Checked = true);
				window.Click("RegisterButton");
				Assert.Equal("The passwords are not the same.", Window.Message());
				Assert.Equal(Color.Red, window.Read(() => window.Get<TextBox>("RegConfirm").BackColor));

				window.Type("RegConfirm", "secret1");
				// Enter ('\r') in the user name box must submit like the button does, which
				// reaches the server's check for a taken name.
				window.Call("RegUsername_KeyPress", null, new KeyPressEventArgs('\r'));
				Assert.Equal("This user name is taken.", Window.Message());
				Assert.Equal(Color.Red, window.Read(() => window.Get<TextBox>("RegUsername").BackColor));

				// A successful registration switches to the login panel, fills it with the new
				// credentials and clears ShowRegisterOnStart, so the next start opens on login.
				window.Type("RegUsername", username);
				window.Click("RegisterButton");
				Window.Until(() => window.Shows("LoginPanel"));
				Assert.Equal(username, window.Text("Username"));
				Assert.Equal("secret1", window.Text("Password"));
				Assert.False(Settings.Default.ShowRegisterOnStart);
			}
		}

		[Fact]
		public void LogInShowsTheServersRefusalThenTheConnectPanel() {
			Window.FirstStart(false);
			string username = Window.NewAccount();
			using (Window window = new Window()) {
				// A wrong password is refused by the server, and the refusal shows in the inline
				// error panel rather than in a message box.
				window.Type("Username", username);
				window.Type("Password", "wrong");
				window.Click("LoginButton");
				Window.Until(() => window.Shows("LoginErrorPanel"));
				Assert.Equal("Wrong user name or password.", window.Text("LoginErrorLabel"));

				window.Type("Password", "secret1");
				window.Call("Username_KeyPress", null, new KeyPressEventArgs('\r'));
				Window.Until(() => window.Shows("ConnectPanel"));
				Assert.Equal(username, window.Text("HeaderUsername"));
				// A new account starts with one hour of free time, shown as hh:mm:ss followed by
				// the free marker.
				Assert.Equal("01:00:00 (free)", window.Text("ConnTime"));
				// The list items are copied out on the form's thread, because the collection
				// belongs to a control.
				AccessPointOption[] points = window.Read(() => {
					ListBox list = window.Get<ListBox>("NewGAccessPoints");
					AccessPointOption[] items = new AccessPointOption[list.Items.Count];
					list.Items.CopyTo(items, 0);
					return items;
				});
				// localhost comes first, then a name under the reserved .invalid domain, which
				// never resolves. Each entry has its own location image index.
				Assert.Equal(new[] { "localhost", "vpn.unreachable.invalid" }, Array.ConvertAll(points, point => point.address));
				Assert.Equal(new[] { 0, 1 }, Array.ConvertAll(points, point => point.location_image_index));
				// Auto comes ahead of the four protocol choices.
				Assert.Equal(new object[] { "Auto", "PPTP", "L2TP", "SSTP", "IKEv2" }, window.Read(() => {
					ComboBox.ObjectCollection items = window.Get<ComboBox>("protocolsComboBox").Items;
					object[] protocols = new object[items.Count];
					items.CopyTo(protocols, 0);
					return protocols;
				}));
			}
		}

		[Fact]
		public void SavedLoginAndLastAccessPointComeBackAtTheNextStart() {
			Window.FirstStart(false);
			string username = Window.NewAccount();
			using (Window window = new Window()) {
				// Login is saved here, and index 1 is chosen before the window closes, so it
				// should come back as the last access point.
				window.LogIn(username, true);
				window.Read(() => window.Get<ListBox>("NewGAccessPoints").SelectedIndex = 1);
			}
			// The stored password must not hold the plain text.
			Assert.DoesNotContain("secret1", Settings.Default.AuthenticatedPass);
			// The second start logs in straight from the saved login and reselects the remembered
			// point.
			using (Window window = new Window()) {
				Assert.True(window.Shows("ConnectPanel"));
				Assert.Equal("vpn.unreachable.invalid", window.Read(() => ((AccessPointOption)window.Get<ListBox>("NewGAccessPoints").SelectedItem).address));
				// After logging out and back in without saving, the last access point is still
				// selected.
				window.Click("LogoutButton");
				Window.Until(() => window.Shows("LoginPanel"));
				window.LogIn(username);
				Assert.Equal(1, window.Read(() => window.Get<ListBox>("NewGAccessPoints").SelectedIndex));
			}
			// The unsaved login before it leaves nothing to log in with, so the third start opens
			// on login.
			using (Window window = new Window()) {
				Assert.True(window.Shows("LoginPanel"));
			}
		}

		[Fact]
		public void UnreachableServerGivesTheErrorBox() {
			Window.FirstStart(false);
			using (Window window = new Window()) {
				// Nothing listens on port 1 of localhost. The form's api field is replaced on its
				// own thread so that the next login uses this URL.
				Settings.Default["APIUrl"] = "http://localhost:1/api.php";
				window.Read(() => window.Form.api = new API(Settings.Default.APIUrl, window.Form, "en"));
				window.Type("Username", "anyone");
				window.Click("LoginButton");
				Assert.StartsWith("The server could not be reached:", Window.Message());
				// After the error box, the login button becomes enabled again and the window stays
				// on the login panel.
				Window.Until(() => window.Read(() => window.Get<Button>("LoginButton").Enabled));
				Assert.True(window.Shows("LoginPanel"));
			}
		}

		[Fact]
		public void FormatTimeGivesTimeLeftOrExpiry() {
			using (MainForm form = new MainForm("en")) {
				// A leading s marks a count of seconds. 3661 s is 01:01:01, 90061 s is one day
				// plus 3661 s, and a negative count shows as zero.
				Assert.Equal("01:01:01", form.FormatTime("s3661"));
				Assert.Equal("1d 01:01:01", form.FormatTime("s90061"));
				Assert.Equal("00:00:00", form.FormatTime("s-5"));
				// Without the s, the value is a Unix expiry time, shown in local time as
				// day-month-year hour:minute with no padding.
				DateTime expiry = DateTimeOffset.FromUnixTimeSeconds(1700000000).LocalDateTime;
				Assert.Equal(expiry.ToString("d-M-yyyy H:m"), form.FormatTime("1700000000"));
			}
		}

		[Fact]
		public void StringTimeSpanCountsFromNowOrFromTheConnection() {
			using (MainForm form = new MainForm("en")) {
				// Null or empty means no limit, given as TimeSpan.MaxValue.
				Assert.Equal(TimeSpan.MaxValue, form.StringTimeSpan(null));
				Assert.Equal(TimeSpan.MaxValue, form.StringTimeSpan(""));
				Assert.Equal(TimeSpan.FromSeconds(100), form.StringTimeSpan("s100"));
				// An absolute Unix time one hour ahead gives about 3600 s. The range allows for
				// seconds passing between the two clock readings.
				long inAnHour = DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 3600;
				Assert.InRange(form.StringTimeSpan(inAnHour.ToString()).TotalSeconds, 3598, 3600);
			}
		}

		[Fact]
		public void EveryTextHasEnglishAndBulgarianWithTheSamePlaceholders() {
			// The UI culture is switched to read each text in both languages. {0} and {1} must
			// each appear in both languages or in neither, so one format call fits both.
			foreach (StringId id in Enum.GetValues(typeof(StringId))) {
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
				string english = Localizer.GetString(id);
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("bg");
				string bulgarian = Localizer.GetString(id);
				Assert.Equal(english.Contains("{0}"), bulgarian.Contains("{0}"));
				Assert.Equal(english.Contains("{1}"), bulgarian.Contains("{1}"));
			}
			// English is set back so that later tests on this thread see English texts.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
		}
	}
}
