/*
 * Lets tests run MainForm on an STA thread and reach its private fields, handlers and clicks by
 * reflection. It also offers static helpers for settings, accounts, the RAS phone book and
 * waiting. Read and Type use Invoke and finish before returning. Do, Click and Call use
 * BeginInvoke and return at once, so callers follow them with Until or Message. The static server
 * starts once and serves every window, and Dispose ends the form through its Exit item and then
 * joins the thread.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CallaVan.Properties;
using DotRas;
using Xunit;

namespace CallaVan.Tests {
	/// <summary>
	/// MainForm run as Program runs it, on a thread of its own, against the web API stand-in on the tests' port.
	/// </summary>
	sealed class Window : IDisposable {
		public const int Port = 8715;
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic;
		/// <summary>
		/// Null until the first UseServer call, then shared by all windows and by NewAccount.
		/// </summary>
		private static System.Net.HttpListener server;

		public readonly MainForm Form;
		private readonly Thread thread;

		public Window(string lang = "en") {
			UseServer();
			MainForm form = null;
			// Set from Shown, so the constructor returns only once the window is up.
			ManualResetEventSlim shown = new ManualResetEventSlim();
			thread = new Thread(() => {
				form = new MainForm(lang);
				form.Shown += (sender, e) => shown.Set();
				Application.Run(form);
			});
			// The thread running the WinForms message loop needs a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			// form is assigned before Shown can fire, so Form is set once the wait succeeds. After
			// 30 s the test fails.
			Assert.True(shown.Wait(30000), "the window did not open");
			Form = form;
		}

		/// <summary>Starts the stand-in once and points the settings at it.</summary>
		public static void UseServer() {
			if (server == null) {
				server = ApiServer.Server.Start(Port);
			}
			// Set on every call because tests change APIUrl.
			Settings.Default["APIUrl"] = "http://localhost:" + Port + "/api.php";
			Settings.Default["WebUrl"] = "http://localhost:" + Port + "/";
		}

		public static void FirstStart(bool showRegister) {
			// Clears the saved login and the last access point, so the next start does not log in
			// by itself.
			Settings.Default.AuthenticatedUser = Settings.Default.AuthenticatedPass = Settings.Default.LastAccessPoint = "";
			Settings.Default.ShowRegisterOnStart = showRegister;
		}

		public static string NewAccount() {
			UseServer();
			string username = "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
			// Registers with no form and the password secret1, which LogIn uses too.
			Assert.True(new API(Settings.Default.APIUrl, null, "en").Register(username, "secret1", username + "@example.org").ok);
			return username;
		}

		public static RasEntry Entry() {
			RasPhoneBook phoneBook = new RasPhoneBook();
			// A phone book opened fresh on each call reflects what the form has changed since.
			phoneBook.Open(true);
			return phoneBook.Entries[MainForm.ConnectionName];
		}

		public static void MakeEntry(string address) {
			RasPhoneBook phoneBook = new RasPhoneBook();
			phoneBook.Open(true);
			phoneBook.Entries.Remove(MainForm.ConnectionName);
			// Replaces any existing entry with a PPTP one to the given address.
			phoneBook.Entries.Add(RasEntry.CreateVpnEntry(MainForm.ConnectionName, address, RasVpnStrategy.PptpOnly,
				RasDevice.GetDeviceByName("(PPTP)", RasDeviceType.Vpn, false)));
		}

		/// <summary>Dials the program's entry as another program would, without a window.</summary>
		public static void Dial(string address) {
			MakeEntry(address);
			RasDialer dialer = new RasDialer(new System.ComponentModel.Container());
			dialer.EntryName = MainForm.ConnectionName;
			dialer.PhoneBookPath = RasPhoneBook.GetPhoneBookPath(RasPhoneBookType.User);
			dialer.Credentials = new System.Net.NetworkCredential("someone", "secret1");
			dialer.DialAsync();
			// DialAsync returns at once. The wait ends when MainForm.isConnected reports the line
			// up, or after 20 s.
			Until(() => MainForm.isConnected);
		}

		public T Get<T>(string name) {
			// Reads a MainForm field by name, which can be a private designer control.
			return (T)typeof(MainForm).GetField(name, Members).GetValue(Form);
		}

		public T Read<T>(Func<T> read) {
			// Runs read on the form's thread and blocks until it returns.
			return (T)Form.Invoke(read);
		}

		public string Text(string control) {
			return Read(() => Get<Control>(control).Text);
		}

		public bool Shows(string panel) {
			return Read(() => Get<Control>(panel).Visible);
		}

		public void Type(string control, string text) {
			Read(() => Get<Control>(control).Text = text);
		}

		/// <summary>Runs on the window's thread without waiting, as a user's click does.</summary>
		public void Do(Action action) {
			// Any exception is thrown on the form's thread, not to the caller.
			Form.BeginInvoke(action);
		}

		public void Click(string name) {
			Do(() => {
				object item = Get<object>(name);
				// PerformClick is looked up on the runtime type, so buttons and tool strip items
				// both work.
				item.GetType().GetMethod("PerformClick", System.Type.EmptyTypes).Invoke(item, null);
			});
		}

		public void Call(string method, params object[] args) {
			// Handlers are private MainForm methods, found by name and invoked with the given
			// args.
			Do(() => typeof(MainForm).GetMethod(method, Members).Invoke(Form, args));
		}

		public void LogIn(string username, bool save = false) {
			Type("Username", username);
			Type("Password", "secret1");
			Read(() => Get<CheckBox>("SaveLogin").Checked = save);
			Click("LoginButton");
			// Waits for the connect panel, so the login has to succeed.
			Until(() => Shows("ConnectPanel"));
		}

		public void Connect(int accessPoint, string protocol) {
			Read(() => Get<ListBox>("NewGAccessPoints").SelectedIndex = accessPoint);
			// protocol has to match one of the combo box items.
			Read(() => Get<ComboBox>("protocolsComboBox").SelectedItem = protocol);
			Click("ConnectButton");
		}

		public static void Until(Func<bool> condition, int ms = 20000) {
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			// Polls every 100 ms until the condition holds or the time runs out. The last check
			// gives the assertion its result.
			while (!condition() && DateTime.Now < end) {
				Thread.Sleep(100);
			}
			Assert.True(condition(), "waited in vain");
		}

		/// <summary>Waits for a message box, closes it and gives its text.</summary>
		public static string Message(int ms = 20000) {
			Form box = null;
			// The message box form is found among the open forms by type name, and its text is
			// read from a private field.
			Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm")) != null, ms);
			string text = (string)box.GetType().GetField("msgbox_text", Members).GetValue(box);
			// Closed on its own thread, which lets the code that showed it go on.
			box.Invoke(new MethodInvoker(box.Close));
			return text;
		}

		/// <summary>Whether a tray balloon with this title is up.</summary>
		public static bool Balloon(string title) {
			// Balloons are open forms of type BalloonWindow, each with a private title field.
			return Application.OpenForms.Cast<Form>().Any(form => form.GetType().Name == "BalloonWindow" &&
				title == (string)form.GetType().GetField("title", Members).GetValue(form));
		}

		/// <summary>Quits through the tray menu's Exit, which disconnects first.</summary>
		public void Dispose() {
			// Skipped once the form's thread has already ended.
			if (thread.IsAlive) {
				Click("exitToolStripMenuItem");
				Assert.True(thread.Join(30000), "the window did not quit");
			}
		}
	}
}
