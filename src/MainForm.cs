/*
 * Runs a VPN client window that signs a user in against a remote API, lists access points with
 * their flags, writes a RAS phonebook entry for the chosen server and protocol, dials it, and then
 * shows addresses and time left while connected. The login, register, connect, status and working
 * panels are swapped by the show methods, and each one hands itself to the UI thread when called
 * from a worker. Each panel's VisibleChanged event resizes the form and starts or stops a
 * one-second refresh timer. Worker threads make the network calls and report back through the
 * UpdateConnect, UpdateStatus and UpdateLogin overloads. TimeLeft, AccountIP, DeviceTypes and
 * DeviceTypesIndex are shared between those threads and the dial callbacks.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Timers;
using Timer = System.Threading.Timer;
using DotRas;
using System.Diagnostics;
using CallaVan.Properties;

namespace CallaVan {
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public class MainForm : FormBase {
		[DllImport("user32.dll")]
		public static extern int ExitWindowsEx(int uFlags, int dwReason);

		/// <summary>
		/// Used by WndProc: a hit test that lands on the client area is reported as a caption hit,
		/// so dragging the form body moves the window.
		/// </summary>
		private const int WM_NCHITTEST = 0x84;
		private const int HTCLIENT = 0x1;
		private const int HTCAPTION = 0x2;

		//connection name
		internal static string ConnectionName = Settings.Default.ConnectionName;

		//globals
		internal API api;

		/// <summary>
		/// At most one advert thread is kept: a new connection aborts and replaces it, and a
		/// disconnect or a real close aborts it.
		/// </summary>
		internal Thread advertisement;
		//delegates
		delegate void UpdateConnectCallback(AccessPointOption[] options, string username, APIResponse status);

		/// <summary>
		/// Each delegate matches the signature of one marshalled overload, so that method can call
		/// itself again through Invoke when it is reached from a worker or timer thread.
		/// </summary>
		delegate void UpdateConnectEnabledCallback(bool EnabledConnect);
		delegate void UpdateLoginCallback(string username, string password, bool ButtonActive, bool HasError, string ErrorText);
		delegate void UpdateStatusCallback(string username, AccessPointOption access_point, APIResponse ips, APIResponse status);
		delegate void UpdateStatusEnabledCallback(bool EnabledDisconnect);
		delegate void showPanelCallback();
		delegate void showWorkingPanelCallback(string message);

		//advance properties
		private GListBox NewGAccessPoints;

		/// <summary>
		/// Starts as an empty response so showStatus has something to pass before the post-connect
		/// lookup replaces it.
		/// </summary>
		APIResponse AccountIP = new APIResponse();

		private void MainForm_Load(object sender, EventArgs e) {
			// Mono raises Load again each time a change of ShowInTaskbar recreates the handle, and the first
			// time before the window knows its thread, so that init's threads could not invoke on it yet.
			Load -= MainForm_Load;
			// init runs on the UI thread once the message loop takes this call, after Load has
			// returned.
			BeginInvoke(new MethodInvoker(init));
		}

		/// <summary>
		/// Runs on whichever thread calls it: the UI thread from init, or a worker from drop, which
		/// is why every panel switch below goes through the self-marshalling show methods.
		/// </summary>
		protected void setup() {
			try {
				// Authenticate is called only when both saved values are non-empty. unprotect
				// throws for data that this Windows user cannot decrypt, which lands in the catch
				// below and clears the saved login.
				if (Settings.Default.AuthenticatedUser.Length > 0 && Settings.Default.AuthenticatedPass.Length > 0 && api.Authenticate(Settings.Default.AuthenticatedUser, unprotect(Settings.Default.AuthenticatedPass)).ok) {
					TimeLeft = api.TimeLeft;
					UpdateLogin(Settings.Default.AuthenticatedUser, unprotect(Settings.Default.AuthenticatedPass));
					showConnect();
				}
				else {
					// A failed silent login forgets the stored credentials, so the next start does
					// not try them again.
					Settings.Default.AuthenticatedUser = "";
					Settings.Default.AuthenticatedPass = "";
					Settings.Default.Save();
					if (Settings.Default.ShowRegisterOnStart) {
						showRegister();
					}
					else {
						showLogin();
					}
				}
			}
			catch (Exception) {
				Settings.Default.AuthenticatedUser = "";
				Settings.Default.AuthenticatedPass = "";
				Settings.Default.Save();
				showLogin();
			}
		}

		// The saved password is kept encrypted for the current Windows user, never as plain text.
		private static string protect(string password) {
			// Base64 lets the encrypted bytes be stored in a string setting. unprotect undoes the
			// same steps in reverse order, so the two methods must stay in step.
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
		}

		private static string unprotect(string saved) {
			// Throws on text that is not Base64 or was protected by another user. setup catches
			// this and falls back to the login panel.
			return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(saved), null, DataProtectionScope.CurrentUser));
		}

		internal void init() {
			// A live connection on the entry from an earlier run is hung up first, and drop then
			// runs setup itself. Otherwise setup runs straight away.
			if (isConnected) {
				drop();
			}
			else {
				setup();
			}

			// Start-up logging is fire-and-forget, and any error from it is discarded so it cannot
			// block or end init.
			new Thread(() => {
				try {
					api.LogStart();
				}
				catch (Exception) {
				}
			}).Start();
		}

		private void drop() {
			// Runs off the UI thread, so showWorking, disconnect and setup must each marshal their
			// own UI work.
			Thread thread = new Thread(() => {
				showWorking(Localizer.GetString(StringId.WorkingCleanup));
				disconnect();
				setup();
			});
			thread.Start();
		}

		/// <summary>
		/// The account's time or expiry response from the last successful login. It is null until
		/// then, and the refresh timers skip their tick while it is null.
		/// </summary>
		private APIResponse TimeLeft;
		public MainForm(string lang) {
			// lang must be a culture name that CultureInfo accepts, or the constructor throws
			// before the form is built.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
			// Timer callbacks, and under Mono what they invoke, run on threads that take this default.
			CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;

			InitializeComponent();
			// The access-point list is built in code rather than in InitializeComponent.
			// Connecting, status and name lookups all read from this list, not from the designer's
			// NewAccessPoints.
			NewGAccessPoints = new GListBox();
			NewGAccessPoints.BackColor = Color.FromArgb(244, 244, 244);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			resources.ApplyResources(this.NewGAccessPoints, "NewGAccessPoints");
			NewGAccessPoints.ForeColor = Color.FromArgb(26, 113, 182);
			NewGAccessPoints.FormattingEnabled = true;
			NewGAccessPoints.Name = "NewGAccessPoints";
			NewGAccessPoints.Size = new Size(218, 80);
			NewGAccessPoints.Location = new Point(108, 20);
			NewGAccessPoints.ItemHeight = 19;
			NewGAccessPoints.BackColor = Color.FromArgb(244, 244, 244);
			NewGAccessPoints.FormattingEnabled = true;
			NewGAccessPoints.SelectionMode = SelectionMode.One;
			NewGAccessPoints.Cursor = Cursors.Hand;
			// The first handler refills the protocol combo from the selected point's capable list.
			// The second saves its address as LastAccessPoint. Both cast SelectedItem, so they
			// assume a selection exists.
			NewGAccessPoints.SelectedIndexChanged += new System.EventHandler(NewGAccessPoints_SelectedIndexChanged);
			NewGAccessPoints.SelectedIndexChanged += new System.EventHandler(AccessPoints_SelectedIndexChanged);

			this.ConnectPanel.Controls.Add(NewGAccessPoints);


			// The API object gets this form and the language. Later calls such as Authenticate()
			// without arguments depend on the state it keeps after a login.
			api = new API(Settings.Default.APIUrl, this, lang);
			notifyIcon.Icon = Resources.notif_disc;
			closeToNotification = true;

			// A GUID is created once per settings store and saved, so later runs reuse it.
			if (Settings.Default.GUID == "") {
				Settings.Default.GUID = Guid.NewGuid().ToString();
				Settings.Default.Save();
			}

			Username.Text = Settings.Default.LastUser;

			// The "alpha" skin only recolours the header line and the button text. Every other
			// value keeps its designer colour.
			if (Settings.Default.Skin == "alpha") {
				HeaderPanelLeftLine.BackColor = Color.FromArgb(255, 217, 54);
				HeaderTitle.ForeColor = Color.FromArgb(48, 48, 48);
				LoginButton.ForeColor = Color.FromArgb(48, 48, 48);
				RegisterButton.ForeColor = Color.FromArgb(48, 48, 48);
				ConnectButton.ForeColor = Color.FromArgb(48, 48, 48);
				DisconnectButton.ForeColor = Color.FromArgb(48, 48, 48);
			}
			this.Text = Settings.Default.Title;
			LoginPanel.Visible = false;

		}

		internal void showRegister() {
			// Every show method follows the same pattern. If any panel needs Invoke, the method
			// calls itself on the UI thread, and errors from Invoke are dropped. Otherwise it
			// shows one panel and hides the rest, and VisibleChanged then drives resize.
			if (LoginPanel.InvokeRequired || StatusPanel.InvokeRequired || ConnectPanel.InvokeRequired ||
				RegisterPanel.InvokeRequired ||
				WorkingPanel.InvokeRequired) {
				try {
					// The call blocks the worker until the UI thread has switched panels.
					Invoke(new showPanelCallback(showRegister));
				}
				catch (Exception) {
				}
			}
			else {
				// The header username is hidden here. UpdateConnect and UpdateStatus show it again
				// once a user is known.
				HeaderUsernamePanel.Visible = false;
				HeaderTitle.Text = Localizer.GetString(StringId.RegisterTitle);
				HeadLoginButton.Visible = true;
				LoginPanel.Hide();
				StatusPanel.Hide();
				ConnectPanel.Hide();
				RegisterPanel.Show();
				WorkingPanel.Hide();
			}
		}

		internal void showWorking() {
			// An empty message leaves the working panel with no text under its title.
			showWorking("");
		}

		internal void showWorking(string message) {
			if (LoginPanel.InvokeRequired || StatusPanel.InvokeRequired || ConnectPanel.InvokeRequired ||
				RegisterPanel.InvokeRequired ||
				WorkingPanel.InvokeRequired ||
				WorkingInfo.InvokeRequired) {
				try {
					Invoke(new showWorkingPanelCallback(showWorking), message);
				}
				catch (Exception) {
				}
			}
			else {
				HeaderTitle.Text = Localizer.GetString(StringId.WorkingTitle);
				HeadLoginButton.Visible = false;
				WorkingInfo.Text = message;
				// Centres the label across a 595-pixel width. For example, a label 195 pixels wide
				// is placed at x = (595 - 195) / 2 = 200.
				WorkingInfo.Location = new Point((595 - WorkingInfo.Size.Width)/2, WorkingInfo.Location.Y);

				LoginPanel.Hide();
				StatusPanel.Hide();
				ConnectPanel.Hide();
				RegisterPanel.Hide();
				WorkingPanel.Show();
			}
		}

		internal void showLogin() {
			if (LoginPanel.InvokeRequired || StatusPanel.InvokeRequired || ConnectPanel.InvokeRequired ||
				RegisterPanel.InvokeRequired ||
				WorkingPanel.InvokeRequired) {
				try {
					Invoke(new showPanelCallback(showLogin));
				}
				catch (Exception) {
				}

			}
			else {
				// Showing LoginPanel triggers resize, which focuses Username or Password depending
				// on whether a name is already filled in.
				HeaderUsernamePanel.Visible = false;
				HeaderTitle.Text = Localizer.GetString(StringId.LoginTitle);
				HeadLoginButton.Visible = false;
				LoginPanel.Show();
				StatusPanel.Hide();
				ConnectPanel.Hide();
				RegisterPanel.Hide();
				WorkingPanel.Hide();
			}

		}

		internal void showConnect() {
			if (LoginPanel.InvokeRequired || StatusPanel.InvokeRequired || ConnectPanel.InvokeRequired ||
				RegisterPanel.InvokeRequired ||
				WorkingPanel.InvokeRequired) {
				try {
					Invoke(new showPanelCallback(showConnect));
				}
				catch (Exception) {
				}

			}
			else {
				HeaderTitle.Text = Localizer.GetString(StringId.ConnectTitle);
				HeadLoginButton.Visible = false;
				// Each time the connect panel is shown, the access-point list is rebuilt from
				// api.AccessPoints. This also downloads every flag image on the UI thread.
				UpdateConnect(api.AccessPoints, Username.Text, TimeLeft);
				LoginPanel.Hide();
				StatusPanel.Hide();
				ConnectPanel.Show();
				RegisterPanel.Hide();
				WorkingPanel.Hide();
			}

		}

		internal void showStatus() {
			if (LoginPanel.InvokeRequired || StatusPanel.InvokeRequired || ConnectPanel.InvokeRequired ||
				RegisterPanel.InvokeRequired ||
				WorkingPanel.InvokeRequired) {
				try {
					Invoke(new showPanelCallback(showStatus));
				}
				catch (Exception) {
				}

			}
			else {
				// A null selection passes a null access point, which UpdateStatus skips. AccountIP
				// may still hold the previous connection's addresses until the new lookup
				// finishes.
				UpdateStatus(Username.Text, (AccessPointOption) NewGAccessPoints.SelectedItem, AccountIP, TimeLeft);
				HeaderTitle.Text = Localizer.GetString(StringId.StatusTitle);
				HeadLoginButton.Visible = false;
				LoginPanel.Hide();
				StatusPanel.Show();
				ConnectPanel.Hide();
				RegisterPanel.Hide();
				WorkingPanel.Hide();
			}

		}

		/// <summary>
		/// Each timer exists only while its panel is visible. resize creates and disposes them.
		/// Their callbacks run on pool threads and rely on UpdateConnect and UpdateStatus to
		/// marshal.
		/// </summary>
		Timer UpdateStatusTimer;
		Timer UpdateConnectTimer;

		void UpdateStatusRefresh(object data) {
			// Ticks that come before a successful login do nothing.
			if (TimeLeft != null) {
				UpdateStatus(TimeLeft);
			}
		}

		void UpdateConnectRefresh(object data) {
			if (TimeLeft != null) {
				UpdateConnect(TimeLeft);
			}
		}

		/// <summary>
		/// Runs for both showing and hiding a panel. Only a visible panel moves the form and fixes
		/// its size.
		/// </summary>
		private void resize(Panel forpanel) {
			if (forpanel.Visible) {
				forpanel.Location = new Point(5, 105);
				// Locks the form to its panel's height plus 155. For example, a 200-pixel panel
				// gives a fixed 605×355 window.
				MaximumSize = MinimumSize = new Size(605, forpanel.Size.Height + 155);
				Height = MinimumSize.Height;
				Width = MinimumSize.Width;
			}

			if (forpanel == LoginPanel && forpanel.Visible) {
				if (Username.Text == "") {
					Username.Focus();
				}
				else {
					Password.Focus();
				}
			}
			if (forpanel == RegisterPanel && forpanel.Visible) {
				RegUsername.Focus();
			}

			if (forpanel == ConnectPanel) {
				if (forpanel.Visible) {
					// Due time 0 and period 1000 mean one refresh at once and then one every
					// second. The null check stops a second timer from starting if the panel is
					// shown twice.
					if (UpdateConnectTimer == null) {
						UpdateConnectTimer = new Timer(UpdateConnectRefresh, "", 0, 1000);
					}
				}
				else {
					// Disposing and nulling the timer lets a later show start a new one.
					if (UpdateConnectTimer != null) {
						UpdateConnectTimer.Dispose();
						UpdateConnectTimer = null;
					}
				}
			}

			if (forpanel == StatusPanel) {

				if (forpanel.Visible) {
					if (UpdateStatusTimer == null) {
						UpdateStatusTimer = new Timer(UpdateStatusRefresh, "", 0, 1000);
					}
				}
				else {
					if (UpdateStatusTimer != null) {
						UpdateStatusTimer.Dispose();
						UpdateStatusTimer = null;
					}
				}
			}

		}

		private void Reboot() {
			// Restarts the machine at once with shutdown.exe, waits for the command to finish,
			// then leaves the application through CloseForReal.
			Process proc = new Process();
			proc.StartInfo.FileName = "shutdown.exe";
			proc.StartInfo.Arguments = "-r -t 0";
			proc.StartInfo.UseShellExecute = false;
			proc.StartInfo.CreateNoWindow = true;
			proc.StartInfo.RedirectStandardOutput = true;
			proc.Start();
			proc.WaitForExit();
			CloseForReal();
		}

		//phonebook
		private static bool hasAdvancedPhonebook() {

			// Get OS version
			switch (Environment.OSVersion.Version.Major) {

				// Windows 2000 OR XP
				case 5:
					// The result decides whether connect also runs phonebookAdvanced. On 5.x and
					// 6.0 only the basic entry from phonebook is written.
					return false;
				case 6:
					// Get minor version
					switch (Environment.OSVersion.Version.Minor) {
						case 0:
							// Windows Vista
							return false;
						case 1:
							// Windows 7
							return true;
						default:
							// Later versions
							return true;
					}
				default:
					// Later versions
					return true;
			}
		}

		private void phonebook() {
			// Passing true opens the current user's phone book. The entry named ConnectionName is
			// created on first use and rewritten on later connects, so one entry serves every
			// server and protocol.
			rasPhoneBook.Open(true);
			if (!rasPhoneBook.Entries.Contains(ConnectionName)) {

				// The protocol name chosen through DeviceTypesIndex picks the VPN strategy. For
				// any other name, the strategy field keeps the value it held from an earlier call.
				if (DeviceTypes[DeviceTypesIndex] == "PPTP") {
					strategy = RasVpnStrategy.PptpOnly;
				}
				else if (DeviceTypes[DeviceTypesIndex] == "L2TP") {
					strategy = RasVpnStrategy.L2tpOnly;
				}
				else if (DeviceTypes[DeviceTypesIndex] == "SSTP") {
					strategy = RasVpnStrategy.SstpOnly;
				}
				else if (DeviceTypes[DeviceTypesIndex] == "IKEv2") {
					strategy = RasVpnStrategy.IkeV2Only;
				}

				// The selected access point's address becomes the server. The device is the VPN
				// device whose name matches "(PPTP)", "(L2TP)" and so on, with a non-exact match
				// allowed.
				RasEntry myRasEntry = RasEntry.CreateVpnEntry(ConnectionName,
																				  ((AccessPointOption)
																					NewGAccessPoints.SelectedItem).address,
																				  strategy,
																				  RasDevice.GetDeviceByName(
																					"(" + DeviceTypes[DeviceTypesIndex] + ")",
																					RasDeviceType.Vpn, false));

				myRasEntry.Options.DoNotNegotiateMultilink = false;
				myRasEntry.Options.ReconnectIfDropped = true;
				// Windows redials a dropped link up to 99 times, with a 1-second pause between
				// tries.
				myRasEntry.RedialCount = 99;
				myRasEntry.RedialPause = 1;

				myRasEntry.Options.ShowDialingProgress = false;
				myRasEntry.Options.PromoteAlternates = true;
				if (DeviceTypes[DeviceTypesIndex] == "PPTP") {
					myRasEntry.Options.RequireEap = false;
					myRasEntry.Options.RequireMSChap2 = true;
					myRasEntry.Options.RequireEncryptedPassword = true;
					myRasEntry.Options.RequireDataEncryption = true;
				}
				else if (DeviceTypes[DeviceTypesIndex] == "L2TP") {
					myRasEntry.Options.RequireEap = false;
					myRasEntry.Options.RequireMSChap2 = true;
					myRasEntry.Options.RequireEncryptedPassword = true;

				}


				// The pre-shared key is written only after the entry has been added.
				// UpdateCredentials works on an entry that belongs to a phone book, and the entry
				// is then saved again with Update.
				rasPhoneBook.Entries.Add(myRasEntry);

				if (DeviceTypes[DeviceTypesIndex] == "L2TP") {
					myRasEntry.Options.UsePreSharedKey = true;
					myRasEntry.UpdateCredentials(RasPreSharedKey.Client, "L2TP_PRESHARED_KEY_PLACEHOLDER");
					rasPhoneBook.Entries[ConnectionName].Update();
				}
			}
			else {
				// An existing entry is pointed at the currently selected server and device. This
				// replaces whatever disconnect or an earlier connect left there.
				rasPhoneBook.Entries[ConnectionName].PhoneNumber = ((AccessPointOption)NewGAccessPoints.SelectedItem).address;
				rasPhoneBook.Entries[ConnectionName].Device = RasDevice.GetDeviceByName("(" + DeviceTypes[DeviceTypesIndex] + ")", RasDeviceType.Vpn, false);

				if (DeviceTypes[DeviceTypesIndex] == "PPTP") {
					rasPhoneBook.Entries[ConnectionName].VpnStrategy = RasVpnStrategy.PptpOnly;
					rasPhoneBook.Entries[ConnectionName].Options.RequireEap = false;
					rasPhoneBook.Entries[ConnectionName].Options.RequireEncryptedPassword = true;
					rasPhoneBook.Entries[ConnectionName].Options.RequireMSChap2 = true;
				}
				else if (DeviceTypes[DeviceTypesIndex] == "L2TP") {
					rasPhoneBook.Entries[ConnectionName].VpnStrategy = RasVpnStrategy.L2tpOnly;
					rasPhoneBook.Entries[ConnectionName].Options.UsePreSharedKey = true;
					rasPhoneBook.Entries[ConnectionName].UpdateCredentials(RasPreSharedKey.Client, "L2TP_PRESHARED_KEY_PLACEHOLDER");
					rasPhoneBook.Entries[ConnectionName].Options.RequireMSChap2 = true;
					rasPhoneBook.Entries[ConnectionName].Options.RequireEap = false;
				}

				// The settings below are written for every protocol, so an entry first created
				// outside these branches still ends up as a redialling PPP VPN.
				rasPhoneBook.Entries[ConnectionName].FramingProtocol = RasFramingProtocol.Ppp;
				rasPhoneBook.Entries[ConnectionName].EntryType = RasEntryType.Vpn;
				rasPhoneBook.Entries[ConnectionName].Options.PromoteAlternates = true;
				rasPhoneBook.Entries[ConnectionName].Options.DoNotNegotiateMultilink = false;
				rasPhoneBook.Entries[ConnectionName].Options.ReconnectIfDropped = true;
				rasPhoneBook.Entries[ConnectionName].RedialCount = 99;
				rasPhoneBook.Entries[ConnectionName].RedialPause = 1;

				rasPhoneBook.Entries[ConnectionName].Options.ShowDialingProgress = false;

				rasPhoneBook.Entries[ConnectionName].Update();
			}
			rasPhoneBook.Dispose();
		}

		private void phonebookAdvanced() {
			// Requires the entry that phonebook has just written. Only SSTP and IKEv2 change
			// anything here, but the entry is saved in every case.
			rasPhoneBook.Open(true);

			if (DeviceTypes[DeviceTypesIndex] == "SSTP") {
				rasPhoneBook.Entries[ConnectionName].VpnStrategy = RasVpnStrategy.SstpOnly;
			}
			else if (DeviceTypes[DeviceTypesIndex] == "IKEv2") {
				rasPhoneBook.Entries[ConnectionName].VpnStrategy = RasVpnStrategy.IkeV2Only;

				// IKEv2 is set to EAP authentication with data encryption, and no machine
				// certificates or pre-shared key.
				rasPhoneBook.Entries[ConnectionName].Options.RequireMachineCertificates = false;
				rasPhoneBook.Entries[ConnectionName].Options.UsePreSharedKey = false;
				rasPhoneBook.Entries[ConnectionName].Options.RequireEap = true;
				rasPhoneBook.Entries[ConnectionName].Options.RequireChap = false;
				rasPhoneBook.Entries[ConnectionName].Options.RequireMSChap2 = false;
				rasPhoneBook.Entries[ConnectionName].Options.RequirePap = false;
				rasPhoneBook.Entries[ConnectionName].Options.RequireDataEncryption = true;
				rasPhoneBook.Entries[ConnectionName].Options.RequireEncryptedPassword = false;
				rasPhoneBook.Entries[ConnectionName].Options.RequireMSEncryptedPassword = false;
				rasPhoneBook.Entries[ConnectionName].NetworkOutageTime = 1800;
				rasPhoneBook.Entries[ConnectionName].CustomAuthKey = 26;
			}

			rasPhoneBook.Entries[ConnectionName].Update();
			rasPhoneBook.Dispose();
		}

		//connect
		private void connect() {
			try {
				// Connect controls are disabled before the re-authentication round trip, so a
				// second click cannot start a parallel dial.
				UpdateConnect(false);
				// If the session can no longer be authenticated, the controls come back and
				// nothing is dialled.
				if (!api.Authenticate().ok) {
					UpdateConnect(true);
					return;
				}
				showWorking(Localizer.GetString(StringId.WorkingConnecting));
				// The phonebook must be written before dialling, because the dialer looks the
				// entry up by name.
				phonebook();

				if (hasAdvancedPhonebook()) {
					phonebookAdvanced();
				}

				rasDialer.EntryName = ConnectionName;
				rasDialer.PhoneBookPath = RasPhoneBook.GetPhoneBookPath(RasPhoneBookType.User);
				// The dial uses the login panel's fields. AutoUpdateCredentials stores them on the
				// entry for this user, which is where ConnectedUsername reads them back.
				rasDialer.Credentials = new NetworkCredential(Username.Text, Password.Text);
				rasDialer.AutoUpdateCredentials = RasUpdateCredential.User;
				// Returns at once. The outcome arrives in rasDialer_DialCompleted, which may call
				// connect again with the next protocol.
				rasDialer.DialAsync();

			}
			catch (RasException exc) {
				showConnect();
				UpdateConnect(true);
				showConnectException(exc);
			}
			catch (Exception exc) {

				MessageBox.Show(exc.ToString());
				showConnect();
				UpdateConnect(true);
			}

		}

		//disconnect
		private void disconnect() {
			// The disconnect button stays disabled from here until the final UpdateStatus(true),
			// which runs whether or not a RAS error occurred.
			UpdateStatus(false);
			try {
				Connected.HangUp();


				rasPhoneBook.Open(true);
				// After hanging up, the entry is left pointing at the loopback address until
				// phonebook sets a real server on the next connect.
				rasPhoneBook.Entries[ConnectionName].PhoneNumber = "127.0.0.1";
				rasPhoneBook.Entries[ConnectionName].Update();
				rasPhoneBook.Dispose();
			}
			catch (RasException exc) {
				showStatus();
				UpdateStatus(true);
				showConnectException(exc);
			}
			UpdateStatus(true);

		}

		/// <summary>
		/// Each read lists the active RAS connections again, so the result reflects the system
		/// rather than anything this form stored.
		/// </summary>
		internal static bool isConnected { get { return Connected != null; } }

		internal static RasConnection Connected {
			get {
				// Returns the first active connection whose entry name equals ConnectionName, or
				// null when there is none.
				ReadOnlyCollection<RasConnection> ActiveConnections = RasConnection.GetActiveConnections();
				foreach (RasConnection activeConnection in ActiveConnections) {
					if (activeConnection.EntryName == ConnectionName) {
						return activeConnection;
					}
				}
				return null;
			}
		}

		internal string ConnectedUsername {
			get {
				// Uses its own phone-book instance and disposes it. The result is an empty string
				// when no entry with this name exists.
				RasPhoneBook Phonebook = new RasPhoneBook();
				Phonebook.Open(true);
				string username = "";
				if (Phonebook.Entries[ConnectionName] != null) {
					username = Phonebook.Entries[ConnectionName].GetCredentials().UserName;
				}
				Phonebook.Dispose();
				return username;
			}
		}

		private void showConnectException(RasException ex) {
			// Logging runs on its own thread so the error dialog below does not wait for the
			// network.
			new Thread(() => {
				api.LogError(ex, Username.Text);
			}).Start();
			MessageBox.Show("Connection error #" + ex.ErrorCode + "\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

		}
		// handlers

		string[] DeviceTypes;
		/// <summary>
		/// Index into DeviceTypes of the protocol being tried. rasDialer_DialCompleted advances it
		/// after each failure.
		/// </summary>
		int DeviceTypesIndex;
		/// <summary>
		/// Kept in a field, so a protocol name that matches none of the branches in phonebook
		/// reuses the previous strategy.
		/// </summary>
		RasVpnStrategy strategy;


		private void ConnectButton_Click(object sender, EventArgs e) {
			// Nothing happens when the list is empty.
			if (NewGAccessPoints.Items.Count > 0) {
				DeviceTypes = ((AccessPointOption)NewGAccessPoints.SelectedItem).capable;
				// Combo item 0 is "Auto", so index - 1 maps the rest onto capable. "Auto" gives
				// -1, which is clamped to 0, the first capable protocol. Combo index 2 gives
				// DeviceTypes[1].
				DeviceTypesIndex = (protocolsComboBox.SelectedIndex - 1);
				if (DeviceTypesIndex < 0) {
					DeviceTypesIndex = 0;
				}
				connect();
			}
		}

		private void ToRegisterButton_Click(object sender, EventArgs e) {
			showRegister();
		}

		//connection watcher

		private void rasConnectionWatcher_Connected(object sender, RasConnectionEventArgs e) {
			// Events for other RAS entries are ignored. With SynchronizingObject set to this form,
			// the watcher raises them on the UI thread.
			if (e.Connection.EntryName == ConnectionName) {
				try {
					string number = e.Connection.GetConnectionStatus().PhoneNumber;
					RasIPInfo ip = (RasIPInfo) e.Connection.GetProjectionInfo(RasProjectionType.IP);


					new ToolTip(Localizer.GetString(StringId.ttTitle),
								  string.Format(
									  Localizer.GetString(StringId.ttConnected), ip.IPAddress, GetAccessPointName(number)))
					.show(notifyIcon, 5000);

					// Only one advert loop may run. A reconnect aborts the old loop before the new
					// one starts.
					if (advertisement != null)
						advertisement.Abort();

					// Polls for adverts until aborted. A non-empty title is shown for ads_display
					// seconds. The loop then waits ads_delay seconds, or 60 seconds when that is
					// not positive, and also waits 60 seconds after any error.
					advertisement = new Thread(() => {
						while (true) {
							try {
								APIResponse res = api.GetAds();
								if (res.ads_title.Length > 0) {
									new AdvertisementToolTip(res.ads_title, res.ads_message, new Uri(res.ads_url)).show(
										notifyIcon, res.ads_display*1000);
								}
								if (res.ads_delay > 0) {
									Thread.Sleep(res.ads_delay*1000);
								}
								else {
									Thread.Sleep(60000);
								}
							}
							catch (ThreadAbortException) {
								// Ends the thread: Mono's end of the run waits for a sleep in the handler below.
							}
							catch (Exception) {
								//api is down, probably, or error in HTTP response
								Thread.Sleep(60000);
							}
						}
					});
					// A background thread does not keep the process alive on exit.
					advertisement.IsBackground = true;
					advertisement.Start();

					notifyIcon.Icon = Resources.notif;
					// The status panel shows "..." for both addresses and countries, and no flags,
					// until the lookup below returns.
					APIResponse ips = new APIResponse();
					ips.new_ip = "...";
					ips.ip = "...";
					ips.new_ip_country = "...";
					ips.ip_country = "...";
					ips.new_ip_flag = "";
					ips.ip_flag = "";
					UpdateStatusIPs(ips);
					showStatus();
					// Makes up to 5 attempts, each after a 4-second wait, so about 20 seconds at
					// most. It stops at the first response with a new_ip. Errors only use up an
					// attempt.
					new Thread(() => {
						int counter = 0;
						while (counter < 5) {
							counter++;
							try {
								Thread.Sleep(4000);
								// Passes the protocol that succeeded, because DeviceTypesIndex
								// still points at it after the dial.
								AccountIP = api.AccountIP(DeviceTypes[DeviceTypesIndex]);
								if (AccountIP != null && AccountIP.new_ip != null) {
									UpdateStatusIPs(AccountIP);
									break;
								}
							}
							catch (Exception) {
							}
						}
					}).Start();
				}
				catch (Exception) {

				}
			}
		}

		private void rasConnectionWatcher_Disconnected(object sender, RasConnectionEventArgs e) {
			// Any drop of this entry, whether the user asked for it or not, ends the adverts,
			// resets the tray icon and returns to the login panel.
			if (e.Connection.EntryName == ConnectionName) {
				try {
					new ToolTip(Localizer.GetString(StringId.ttTitle), Localizer.GetString(StringId.ttDisconnect))
					.show(notifyIcon, 5000);

					if (advertisement != null) {
						advertisement.Abort();
						advertisement = null;
					}

					notifyIcon.Icon = Resources.notif_disc;

					// The API is told about the disconnect only when it still holds a session, and
					// on a worker so the UI is not blocked.
					if (API.HasAuth) {
						new Thread(() => {
							try {
								api.AfterDisconnect();
							}
							catch (Exception) {
							}
						}).Start();
					}

					if (!LoginPanel.Visible) {
						showLogin();
					}
				}
				catch (Exception) {

				}
			}
		}

		private void rasDialer_DialCompleted(object sender, DialCompletedEventArgs e) {
			// Raised on the UI thread. Connect controls are re-enabled first for every outcome. A
			// retry disables them again through connect.
			UpdateConnect(true);
			if (e.Cancelled) {
				MessageBox.Show("Connection was cancelled");
				if (!ConnectPanel.Visible) {
					showConnect();
				}
			}
			else if (e.TimedOut || e.Error != null) {
				// A timeout comes without an error, and DotRas may give other errors than a RasException.
				Exception ex = e.Error ?? new TimeoutException();
				// Failover to the next protocol. With capable = [PPTP, L2TP, SSTP] and "Auto", a
				// PPTP failure moves to L2TP, then to SSTP, and after SSTP the index reaches 3 =
				// Length and the error is reported. A chosen protocol also falls through to the
				// later ones in the list.
				DeviceTypesIndex++;
				if (DeviceTypesIndex < DeviceTypes.Length) {
					connect();
					return;
				}
				new Thread(() => {
					// Only the last failure in a failover chain is logged and shown.
					api.LogError(ex, Username.Text);
				}).Start();

				MessageBox.Show(
						string.Format(Localizer.GetString(StringId.MsgFatalError), ex is RasException ? ((RasException)ex).ErrorCode : 0, ex.Message), "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);

				if (!ConnectPanel.Visible) {
					showConnect();
				}

			}
			else if (!e.Connected) {
				// Shows the event arguments' text for a completion that was neither cancelled,
				// failed nor connected.
				MessageBox.Show(e.ToString());
				if (!ConnectPanel.Visible) {
					showConnect();
				}
			}
		}

		//update UIs
		private void UpdateConnect(AccessPointOption[] options, string username) {
			// In these overloads a null argument means "leave that part unchanged". Each one
			// funnels into the three-argument version.
			UpdateConnect(options, username, null);
		}

		private void UpdateConnect(AccessPointOption[] options) {
			UpdateConnect(options, null);
		}

		private void UpdateConnect(string username) {
			UpdateConnect(null, username);
		}

		private void UpdateConnect(APIResponse status) {
			UpdateConnect(null, null, status);
		}

		private void UpdateConnect(AccessPointOption[] options, string username, APIResponse status) {
			// Timer ticks and workers arrive here off the UI thread and re-enter through Invoke.
			if (NewGAccessPoints.InvokeRequired || HeaderUsername.InvokeRequired || ConnTime.InvokeRequired) {
				try {
					Invoke(new UpdateConnectCallback(UpdateConnect), options, username, status);
				}
				catch (Exception) {
				}
			}
			else {
				bool is_free;
				string last_payment, last_payment_method;
				if (status != null) {
					is_free = status.is_free;
					last_payment = status.last_payment;
					last_payment_method = status.last_payment_method;
				}
				else {
					is_free = false;
					last_payment = null;
					last_payment_method = null;
				}
				if (options != null) {
					// A non-empty array replaces the whole list. An empty array clears and
					// disables it. A null array leaves it as it is.
					if (options.Length > 0) {
						NewGAccessPoints.Enabled = true;
						NewGAccessPoints.Items.Clear();
						// A new image list is created on each refresh. Images are indexed in the
						// order they are added, so right after Add, Count - 1 is that flag's
						// index.
						NewGAccessPoints.ImageList = new ImageList();
						foreach (AccessPointOption ap in options) {
							HttpWebRequest request =
								(HttpWebRequest)WebRequest.Create(Settings.Default.WebUrl + "img/flags/" + ap.location + ".gif");
							try {
								using (HttpWebResponse response = (HttpWebResponse)request.GetResponse()) {
									// A copy, as an image read from a stream needs the stream for as long as it lives.
									Image loaded_image = new Bitmap(Image.FromStream(response.GetResponseStream()));
									NewGAccessPoints.ImageList.Images.Add(loaded_image);
								}
								// A flag that fails to download leaves its item's
								// location_image_index unchanged and moves later flags down by
								// one. For example, if the 2nd of 3 flags fails, the 3rd gets
								// index 1.
								ap.location_image_index = NewGAccessPoints.ImageList.Images.Count - 1;
							}
							catch (Exception) {
								Console.WriteLine("Failed to load flag image for " + ap.location);
							}
						}
						NewGAccessPoints.ImageList.ImageSize = new Size(16, 11);
						NewGAccessPoints.Items.AddRange(options);

						// The saved address is reselected when it is still offered, and otherwise
						// the first option is. Both assignments fire SelectedIndexChanged, which
						// refills the protocol combo and saves LastAccessPoint again.
						if (Settings.Default.LastAccessPoint != "") {
							foreach (AccessPointOption option in options) {
								if (option.address == Settings.Default.LastAccessPoint) {
									NewGAccessPoints.SelectedItem = option;
									break;
								}
							}
						}

						if (NewGAccessPoints.SelectedItem == null) {
							NewGAccessPoints.SelectedItem = options[0];
						}

					}
					else {
						NewGAccessPoints.Enabled = false;
						NewGAccessPoints.Items.Clear();
					}
				}
				if (username != null) {
					HeaderUsername.Text = username;
					if (!HeaderUsernamePanel.Visible) {
						HeaderUsernamePanel.Visible = true;
						// Right-aligns the name against x = 550. A 80-pixel name lands at 470. It
						// is positioned only when the panel first becomes visible.
						HeaderUsernamePanel.Location = new Point(550 - HeaderUsername.Size.Width, HeaderUsernamePanel.Location.Y);
					}
				}
				if (status != null) {
					ConnLastPayment.Text = last_payment;
					ConnLastPaymentMethod.Text = last_payment_method;
					// Right-aligns the payment method against x = 480.
					ConnLastPaymentMethod.Location = new Point(480 - ConnLastPaymentMethod.Size.Width, ConnLastPaymentMethod.Location.Y);
					if (is_free) {
						// Free accounts show their remaining time inside the free-time text.
						// Others show an expiry under the expires label. Both go through
						// FormatTime.
						ConnTime.Text = string.Format(Localizer.GetString(StringId.LabelFreeTime), FormatTime(status.time_left));
						ConnTimeLabel.Text = Localizer.GetString(StringId.LabelTimeLeft) + ":";
					}
					else {
						ConnTime.Text = FormatTime(status.time_left);
						ConnTimeLabel.Text = Localizer.GetString(StringId.LabelExpires) + ":";
					}
				}
			}
		}

		private void UpdateStatus(string username) {
			UpdateStatus(username, null, null, null);
		}

		private void UpdateStatus(AccessPointOption access_point) {
			UpdateStatus(null, access_point, null, null);
		}

		private void UpdateStatusIPs(APIResponse ips) {
			UpdateStatus(null, null, ips, null);
		}
		private void UpdateStatus(APIResponse status) {
			UpdateStatus(null, null, null, status);
		}

		private void UpdateStatus(string username, AccessPointOption access_point, APIResponse ips, APIResponse status) {
			// Called every second by the status timer from a pool thread, so nearly every call
			// goes through this Invoke branch.
			if (HeaderUsername.InvokeRequired || StatTime.InvokeRequired || StatAccessPoint.InvokeRequired ||
				StatAccessPointFlag.InvokeRequired || NewFlag.InvokeRequired || OldFlag.InvokeRequired ||
				NewCountry.InvokeRequired || OldCountry.InvokeRequired || StatLastPayment.InvokeRequired
				) {
				try {
					Invoke(new UpdateStatusCallback(UpdateStatus), username, access_point, ips, status);
				}
				catch (Exception) {
				}
			}
			else {

				bool is_free;
				string last_payment, last_payment_method;
				if (status != null) {
					is_free = status.is_free;
					last_payment = status.last_payment;
					last_payment_method = status.last_payment_method;
				}
				else {
					is_free = false;
					last_payment = null;
					last_payment_method = null;
				}
				if (username != null) {
					HeaderUsername.Text = username;
					if (!HeaderUsernamePanel.Visible) {
						HeaderUsernamePanel.Visible = true;
						// Same right-alignment as on the connect panel, but against x = 600.
						HeaderUsernamePanel.Location = new Point(600 - HeaderUsername.Size.Width, HeaderUsernamePanel.Location.Y);
					}
				}
				if (status != null) {
					StatLastPayment.Text = last_payment;
					StatLastPaymentMethod.Text = last_payment_method;
					StatLastPaymentMethod.Location = new Point(200 - StatLastPaymentMethod.Size.Width, StatLastPaymentMethod.Location.Y);
					if (is_free) {
						StatTimeLabel.Text = Localizer.GetString(StringId.LabelTimeLeft);
						StatTime.Text = string.Format(Localizer.GetString(StringId.LabelFreeTime), FormatTime(status.time_left));
					}
					else {
						StatTimeLabel.Text = Localizer.GetString(StringId.LabelExpires);
						StatTime.Text = FormatTime(status.time_left);
					}
				}
				if (access_point != null) {
					StatAccessPoint.Text = access_point.display;
					String image_path = Settings.Default.WebUrl + "img/flags/" + access_point.location + ".gif";
					// The flag picture reloads only when its URL changes, so repeated updates do
					// not download it again. An empty location clears the picture.
					if (access_point.location.Length > 0 && image_path != StatAccessPointFlag.ImageLocation) {
						StatAccessPointFlag.ImageLocation = image_path;
						StatAccessPointFlag.LoadAsync();
					}
					else if (access_point.location.Length == 0) {
						StatAccessPointFlag.ImageLocation = null;
					}
				}

				if (ips != null && ips.ip != null) {
					OldIp.Text = ips.ip;
				}
				if (ips != null && ips.new_ip != null) {
					NewIp.Text = ips.new_ip;
				}

				if (ips != null && ips.ip_country != null) {
					// An empty country string is shown as "-". A null leaves the label unchanged.
					OldCountry.Text = ips.ip_country.Length > 0 ? ips.ip_country : "-";
				}
				if (ips != null && ips.new_ip_country != null) {
					NewCountry.Text = ips.new_ip_country.Length > 0 ? ips.new_ip_country : "-";
				}
				if (ips != null && ips.ip_flag != null) {
					String image_path = Settings.Default.WebUrl + "img/flags/" + ips.ip_flag + ".gif";
					// The old-IP flag follows the same rule: load when the URL is new, clear when
					// the code is empty.
					if (ips.ip_flag.Length > 0 && image_path != OldFlag.ImageLocation) {
						OldFlag.ImageLocation = image_path;
						OldFlag.LoadAsync();
					}
					else if (ips.ip_flag.Length == 0) {
						OldFlag.ImageLocation = null;
					}
				}
				if (ips != null && ips.new_ip_flag != null) {
					String image_path = Settings.Default.WebUrl + "img/flags/" + ips.new_ip_flag + ".gif";
					if (ips.new_ip_flag.Length > 0 && image_path != NewFlag.ImageLocation) {
						NewFlag.ImageLocation = image_path;
						NewFlag.LoadAsync();
					}
					else if (ips.new_ip_flag.Length == 0) {
						NewFlag.ImageLocation = null;
					}
				}
			}
		}

		private void UpdateConnect(bool EnabledConnect) {
			if (ConnectButton.InvokeRequired || LogoutButton.InvokeRequired) {
				try {
					Invoke(new UpdateConnectEnabledCallback(UpdateConnect), EnabledConnect);
				}
				catch (Exception) {
				}
			}
			else {
				// Connect, logout and the access-point list are toggled together, so nothing can
				// change while a dial or check is in progress.
				ConnectButton.Enabled = EnabledConnect;
				LogoutButton.Enabled = EnabledConnect;
				NewGAccessPoints.Enabled = EnabledConnect;
			}
		}

		private void UpdateStatus(bool EnabledDisconnect) {
			if (DisconnectButton.InvokeRequired) {
				try {
					Invoke(new UpdateStatusEnabledCallback(UpdateStatus), EnabledDisconnect);
				}
				catch (Exception) {
				}
			}
			else {
				// Disabling disconnect during a hang-up stops a second hang-up from starting.
				DisconnectButton.Enabled = EnabledDisconnect;
			}
		}

		private void UpdateLogin(string username, string password) {
			UpdateLogin(username, password, true, false, null);
		}

		private void UpdateLogin(bool ButtonActive) {
			UpdateLogin(null, null, ButtonActive, false, null);
		}

		private void UpdateLogin(bool HasError, string ErrorText) {
			UpdateLogin(null, null, true, HasError, ErrorText);
		}

		/// <summary>
		/// Exactly one branch runs. A non-null username fills both fields and ignores the other
		/// arguments. Otherwise a non-null ErrorText shows the error panel or the info panel,
		/// depending on HasError. Otherwise the inputs are enabled or disabled by ButtonActive.
		/// </summary>
		private void UpdateLogin(string username, string password, bool ButtonActive, bool HasError, string ErrorText) {
			if (Username.InvokeRequired || Password.InvokeRequired || LoginInfoLabel.InvokeRequired ||
				LoginErrorPanel.InvokeRequired || LoginInfoLabel.InvokeRequired) {
				try {
					Invoke(new UpdateLoginCallback(UpdateLogin), username, password, ButtonActive, HasError, ErrorText);
				}
				catch (Exception) {
				}
			}
			else {
				if (username != null) {
					Username.Text = username;
					// The password field is set whenever a username is set, even when the password
					// is null.
					Password.Text = password;
				}
				else if (ErrorText != null) {
					if (HasError) {
						LoginErrorLabel.Text = ErrorText;
						LoginErrorPanel.Visible = true;
						LoginInfoPanel.Visible = false;
					}
					else {
						LoginErrorPanel.Visible = false;
						LoginInfoPanel.Visible = true;
					}
				}
				else {
					LoginButton.Enabled = ButtonActive;
					Username.Enabled = ButtonActive;
					Password.Enabled = ButtonActive;
					SaveLogin.Enabled = ButtonActive;
				}
			}
		}

		private string GetAccessPointName(string address) {
			// Returns an empty string when no listed access point has this address, for example
			// after the list has been refreshed without it.
			string name = "";

			foreach (AccessPointOption option in NewGAccessPoints.Items) {
				if (option.address == address) {
					name = option.display;
					break;
				}
			}

			return name;
		}

		private string GetAccessPointLocation(string address) {
			// Gives the flag code for an address, or an empty string when no listed access point
			// matches.
			string flag = "";
			foreach (AccessPointOption option in NewGAccessPoints.Items) {
				if (option.address == address) {
					flag = option.location;
					break;
				}
			}

			return flag;
		}

		internal string FormatTime(string raw) {
			// "s3600" is a countdown: 3600 seconds minus the current connection time, shown as
			// "01:00:00" when not connected. Any other value is parsed as Unix seconds and shown
			// as local "d-M-yyyy H:m" without padding, so 9:05 shows as "9:5".
			if (raw.StartsWith("s")) {
				return TimeSpanString(StringTimeSpan(raw));
			}
			else {
				DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
				// Double.Parse uses the current culture, and text that is not a number throws to
				// the caller.
				DateTime expires = epoch.AddSeconds(Double.Parse(raw));
				expires = expires.ToLocalTime();
				return (expires.Day + "-" + expires.Month + "-" + expires.Year + " " + expires.Hour + ":" + expires.Minute);
			}
		}


		private static String TimeSpanString(TimeSpan time) {

			// Negative spans show as 00:00:00. Days appear only from one day up, so 90061 seconds
			// gives "1d 01:01:01".
			if (time.TotalSeconds < 0) {
				time = new TimeSpan(0);
			}
			return (time.Days > 0 ? time.Days + "d " : "") + (time.Hours.ToString().PadLeft(2, '0')) + ":" +
				   (time.Minutes.ToString().PadLeft(2, '0')) + ":" + (time.Seconds.ToString().PadLeft(2, '0'));

		}

		internal TimeSpan StringTimeSpan(string AccountTimeout) {
			// Null or empty input gives TimeSpan.MaxValue.
			if (AccountTimeout != null && AccountTimeout.Length > 0) {
				TimeSpan to;
				if (AccountTimeout.StartsWith("s")) {
					RasConnection conn = MainForm.Connected;
					TimeSpan duration;
					if (conn != null) {
						duration = conn.GetLinkStatistics().ConnectionDuration;
					}
					else {
						duration = TimeSpan.Zero;
					}
					// While connected, the remaining time drops with the link's duration. With no
					// connection the full amount is returned. Convert.ToInt32 throws on text after
					// "s" that is not a number.
					to = TimeSpan.FromSeconds(Convert.ToInt32(AccountTimeout.Substring(1))) - duration;

				}
				else {
					// An absolute expiry in Unix seconds minus now. Subtracting the .NET tick
					// count of the Unix epoch from now in UTC and dividing by ticks per second
					// gives the current Unix time.
					to =
						TimeSpan.FromSeconds(Convert.ToInt32(AccountTimeout) -
											 ((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000)/TimeSpan.TicksPerSecond));
				}
				return to;

			}
			return TimeSpan.MaxValue;
		}


		private void Panels_VisibleChanged(object sender, EventArgs e) {
			// Every panel's VisibleChanged is wired here, so showing or hiding any of them resizes
			// the form and manages the timers.
			resize((Panel)sender);
		}

		private void ToLoginButton_Click(object sender, EventArgs e) {
			showLogin();
		}

		private void LoginButton_Click(object sender, EventArgs e) {
			// Inputs are disabled before the worker starts, and re-enabled once the worker
			// finishes.
			UpdateLogin(false);
			Thread thread = new Thread(() => {
				try {
					APIResponse response = api.Authenticate(Username.Text, Password.Text);
					if (response.ok) {
						TimeLeft = api.TimeLeft;
						if (SaveLogin.Checked) {
							Settings.Default.AuthenticatedUser = Username.Text;
							// With "remember" ticked, the password is stored only in protected
							// form. Unticking clears any earlier saved login.
							Settings.Default.AuthenticatedPass = protect(Password.Text);
						}
						else {
							Settings.Default.AuthenticatedPass = "";
							Settings.Default.AuthenticatedUser = "";
						}
						Settings.Default.LastUser = Username.Text;
						Settings.Default.ShowRegisterOnStart = false;
						Settings.Default.Save();
						// Hides any earlier error panel before the switch to the connect panel.
						UpdateLogin(false, "");
						showConnect();
					}
					else if (response.wrong_text != null) {
						// A server message is shown on the login panel. A failure without a
						// message just clears the error display.
						UpdateLogin(true, response.wrong_text);
					}
					else {
						UpdateLogin(false, "");
					}

				}
				catch (Exception _ex) {
					MessageBox.Show(
						string.Format(Localizer.GetString(StringId.MsgLoginErrorBody), _ex.Message),
						Localizer.GetString(StringId.MsgLoginErrorTitle), MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				// Runs after success, rejection and exceptions alike, so the login inputs are
				// always usable again.
				UpdateLogin(true);
			});
			thread.Start();
		}

		private void RegisterButton_Click(object sender, EventArgs e) {
			try {
				// All four fields are reset to the normal background, so only the field flagged by
				// this attempt turns red.
				RegUsername.BackColor = Color.FromArgb(244, 244, 244);
				RegPassword.BackColor = Color.FromArgb(244, 244, 244);
				RegConfirm.BackColor = Color.FromArgb(244, 244, 244);
				RegEmail.BackColor = Color.FromArgb(244, 244, 244);

				// The terms check and the password match are checked locally, so neither failure
				// reaches the API.
				if (!AcceptTerms.Checked) {
					MessageBox.Show(Localizer.GetString(StringId.MsgRegTerms), Localizer.GetString(StringId.MsgRegTitle));
					return;
				}

				if (RegPassword.Text != RegConfirm.Text) {
					RegConfirm.BackColor = Color.Red;
					MessageBox.Show(Localizer.GetString(StringId.MsgRegPasswords), Localizer.GetString(StringId.MsgRegTitle));
					return;
				}

				// Runs on the UI thread, so the form waits for the registration round trip.
				APIResponse response = api.Register(RegUsername.Text, RegPassword.Text, RegEmail.Text);
				if (response.ok) {
					// On success the new login is copied into the login panel, ready for the user
					// to sign in.
					Username.Text = RegUsername.Text;
					Password.Text = RegPassword.Text;
					Settings.Default.ShowRegisterOnStart = false;
					Settings.Default.Save();
					showLogin();
				}
				else {
					// Field names other than these three highlight nothing. The server's text is
					// shown separately below when present.
					switch (response.wrong_field) {
						case "username":
							RegUsername.BackColor = Color.Red;
							break;
						case "password":
							RegPassword.BackColor = Color.Red;
							break;
						case "email":
							RegEmail.BackColor = Color.Red;
							break;
					}

					if (response.wrong_text != null && response.wrong_text.Length > 0) {
						MessageBox.Show(response.wrong_text, Localizer.GetString(StringId.MsgRegTitle));
					}
				}
			}
			catch (Exception _ex) {
				MessageBox.Show(
					string.Format(Localizer.GetString(StringId.MsgLoginErrorBody), _ex.Message),
					Localizer.GetString(StringId.MsgLoginErrorTitle), MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}

		}

		private void LogoutButton_Click(object sender, EventArgs e) {
			// Only the saved login is cleared. The entered username and password stay in the login
			// fields.
			Settings.Default.AuthenticatedPass = Settings.Default.AuthenticatedUser = "";
			Settings.Default.Save();
			showLogin();
		}

		private void AccessPoints_SelectedIndexChanged(object sender, EventArgs e) {
			// Saves on every change of selection, including the ones made by UpdateConnect's
			// reselection.
			Settings.Default.LastAccessPoint = ((AccessPointOption)NewGAccessPoints.SelectedItem).address;
			Settings.Default.Save();
		}

		private void DisconnectButton_Click(object sender, EventArgs e) {
			// The hang-up runs off the UI thread. The watcher's Disconnected event then moves the
			// UI to the login panel.
			Thread thread = new Thread(() => {
				showWorking(Localizer.GetString(StringId.WorkingDisconnecting));
				disconnect();
			});
			thread.Start();
		}

		private void TermsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			TermsForm termsForm = new TermsForm();
			termsForm.ShowDialog();
		}

		private void ForgottenPass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			try {
				Process.Start(Settings.Default.WebUrl + "forgottenpass.php");
			}
			catch (Exception _ex) {
				MessageBox.Show(_ex.Message);
			}
		}

		private void Username_KeyPress(object sender, KeyPressEventArgs e) {
			// Character 13 is Enter. This handler is wired to both login text boxes, and the
			// enabled check stops a second login while one is running.
			if (e.KeyChar == 13 && LoginButton.Enabled) {
				LoginButton_Click(sender, e);
			}
		}

		private void RegUsername_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == 13 && RegisterButton.Enabled) {
				RegisterButton_Click(sender, e);
			}
		}

		private void MinimizeButton_Click(object sender, EventArgs e) {
			this.WindowState = FormWindowState.Minimized;
		}

		protected override void WndProc(ref System.Windows.Forms.Message m) {
			if (m.Msg == WM_NCHITTEST) {
				/* allow moving of window */
				base.WndProc(ref m);
				// The default hit test runs first, and only a client-area result is changed to
				// caption.
				if ((int)m.Result == HTCLIENT) {
					m.Result = new IntPtr(HTCAPTION);
				}
			}
			else {
				base.WndProc(ref m);
			}
		}

		private void CloseForReal() {
			// While connected, the form hangs up on a worker and then exits on the UI thread.
			// closeToNotification is cleared before exit, so FormClosing lets the close through.
			if (isConnected) {
				new Thread(() => {
					try {
						if (advertisement != null)
							advertisement.Abort();
						showWorking(Localizer.GetString(StringId.WorkingClosing));
						disconnect();
					}
					catch (Exception) {
					}
					closeToNotification = false;
					Invoke(new MethodInvoker(Application.Exit));
				}).Start();
			}
			else {
				closeToNotification = false;
				Application.Exit();
			}
		}

		private void notifyIcon_Click(object sender, EventArgs e) {
			// The cast assumes the notify icon passes MouseEventArgs, as its MouseClick wiring
			// does. Only the left button restores the window.
			if (((MouseEventArgs)e).Button == MouseButtons.Left) {
				if (this.WindowState == FormWindowState.Minimized) {
					this.WindowState = FormWindowState.Normal;
				}

				if (!this.Focused) {
					this.Activate();
				}
				ShowInTaskbar = true;
				Visible = true;
				this.Show();
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
			CloseForReal();
		}

		private void MainForm_Resize(object sender, EventArgs e) {
			// Minimising hides the window from the taskbar and the screen, leaving only the tray
			// icon.
			if (WindowState == FormWindowState.Minimized) {
				ShowInTaskbar = false;
				Visible = false;
			}
			else {
				ShowInTaskbar = true;
				Visible = true;
				this.Activate();
				this.Show();
			}
		}

		private void exitStatusbarToolStripMenuItem_Click(object sender, EventArgs e) {
			CloseForReal();
		}

		private void restoreToolStripMenuItem_Click(object sender, EventArgs e) {
			// Under Mono a window hidden in the tray reports itself as not minimised.
			if (WindowState == FormWindowState.Minimized || !Visible) {
				WindowState = FormWindowState.Normal;
				ShowInTaskbar = true;
				Visible = true;
				this.Activate();
				this.Show();
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
			// While closeToNotification is set, a close is turned into a minimise, which Resize
			// then hides to the tray.
			if (closeToNotification) {
				e.Cancel = true;
				WindowState = FormWindowState.Minimized;
			}
			else {
				// Under Mono an icon still shown when the run ends hangs the process in its finalizer.
				notifyIcon.Visible = false;
			}
		}

		/// <summary>
		/// Set in the constructor and cleared only in CloseForReal. While it is set, closing the
		/// window sends it to the tray instead.
		/// </summary>
		private bool closeToNotification;
		private void CloseButton_Click(object sender, EventArgs e) {
			// The window's close button only minimises, which Resize turns into hiding in the
			// tray.
			WindowState = FormWindowState.Minimized;
		}
		protected override void DefWndProc(ref System.Windows.Forms.Message m) {
			// A message with Program.MessageId restores the window if it is minimised and brings
			// it to the front. All other messages go to the default handler.
			if (m.Msg == Program.MessageId) {
				if (WindowState == FormWindowState.Minimized) {
					this.Show();
					WindowState = FormWindowState.Normal;
				}

				this.Activate();
				this.Focus();
			}
			else {
				base.DefWndProc(ref m);
			}

		}

		private void ConnExtendButton_Click(object sender, EventArgs e) {
			try {
				// Opens the payment page in the default browser with the API key in the query
				// string.
				Process.Start(Settings.Default.WebUrl + "payment.php?key=" + API.api_key);
			}
			catch (Exception exc) {
				MessageBox.Show(exc.Message);
			}
		}

		private void LoginInfoLabel_Click(object sender, EventArgs e) {

		}

		private void NewGAccessPoints_SelectedIndexChanged(object sender, EventArgs e) {
			GListBox selectBox = (GListBox)sender;
			AccessPointOption option = (AccessPointOption)selectBox.SelectedItem;
			// The combo is rebuilt as "Auto" followed by each capable protocol in order.
			// ConnectButton_Click depends on that order to map the selection back to DeviceTypes.
			protocolsComboBox.Items.Clear();
			protocolsComboBox.Items.Add("Auto");
			protocolsComboBox.Items.AddRange(option.capable);
			protocolsComboBox.SelectedItem = "Auto";
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout. Setting SynchronizingObject to this form on the three DotRas components
		/// makes their events arrive on the UI thread, which the dial and watcher handlers rely on.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Panel HeaderPanel;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.HeadLoginButton = new System.Windows.Forms.Button();
			this.HeaderTitle = new System.Windows.Forms.Label();
			this.HeaderPanelLeftLine = new System.Windows.Forms.Panel();
			this.LoginPanel = new System.Windows.Forms.Panel();
			this.UsernameLabel = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.Password = new System.Windows.Forms.TextBox();
			this.Username = new System.Windows.Forms.TextBox();
			this.ForgottenPass = new System.Windows.Forms.LinkLabel();
			this.PasswordLabel = new System.Windows.Forms.Label();
			this.LoginInfoPanel = new System.Windows.Forms.Panel();
			this.LoginInfoLabel = new System.Windows.Forms.Label();
			this.LoginErrorPanel = new System.Windows.Forms.Panel();
			this.LoginErrorLabel = new System.Windows.Forms.Label();
			this.SaveLogin = new System.Windows.Forms.CheckBox();
			this.LoginButton = new System.Windows.Forms.Button();
			this.RegisterPanel = new System.Windows.Forms.Panel();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.AcceptTerms = new System.Windows.Forms.CheckBox();
			this.TermsLink = new System.Windows.Forms.LinkLabel();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.RegUsernameLabel = new System.Windows.Forms.Label();
			this.RegEmailLabel = new System.Windows.Forms.Label();
			this.RegPasswordLabel = new System.Windows.Forms.Label();
			this.RegConfirmLabel = new System.Windows.Forms.Label();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.RegisterButton = new System.Windows.Forms.Button();
			this.RegConfirm = new System.Windows.Forms.TextBox();
			this.RegPassword = new System.Windows.Forms.TextBox();
			this.RegEmail = new System.Windows.Forms.TextBox();
			this.RegUsername = new System.Windows.Forms.TextBox();
			this.ToLoginButton = new System.Windows.Forms.Button();
			this.ConnectPanel = new System.Windows.Forms.Panel();
			this.protocolsComboBox = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.NewAccessPoints = new System.Windows.Forms.ListBox();
			this.ConnLastPaymentMethod = new System.Windows.Forms.Label();
			this.panel15 = new System.Windows.Forms.Panel();
			this.panel14 = new System.Windows.Forms.Panel();
			this.pictureBox17 = new System.Windows.Forms.PictureBox();
			this.pictureBox16 = new System.Windows.Forms.PictureBox();
			this.ConnLastPayment = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ConnExtendButton = new System.Windows.Forms.Button();
			this.LogoutButton = new System.Windows.Forms.Button();
			this.ConnectButton = new System.Windows.Forms.Button();
			this.ConnTime = new System.Windows.Forms.Label();
			this.ConnTimeLabel = new System.Windows.Forms.Label();
			this.ConnAccessPointLabel = new System.Windows.Forms.Label();
			this.StatusPanel = new System.Windows.Forms.Panel();
			this.StatLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.pictureBox14 = new System.Windows.Forms.PictureBox();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.panel12 = new System.Windows.Forms.Panel();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.StatTime = new System.Windows.Forms.Label();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.panel11 = new System.Windows.Forms.Panel();
			this.panel9 = new System.Windows.Forms.Panel();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.OldIp = new System.Windows.Forms.Label();
			this.panel5 = new System.Windows.Forms.Panel();
			this.OldCountry = new System.Windows.Forms.Label();
			this.OldFlag = new System.Windows.Forms.PictureBox();
			this.OldIpLabel = new System.Windows.Forms.Label();
			this.NewIp = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.NewCountry = new System.Windows.Forms.Label();
			this.NewFlag = new System.Windows.Forms.PictureBox();
			this.NewIpLabel = new System.Windows.Forms.Label();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.StatTimeLabel = new System.Windows.Forms.Label();
			this.StatAccessPointLabel = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.StatAccessPointFlag = new System.Windows.Forms.PictureBox();
			this.StatAccessPoint = new System.Windows.Forms.Label();
			this.panel10 = new System.Windows.Forms.Panel();
			this.button1 = new System.Windows.Forms.Button();
			this.DisconnectButton = new System.Windows.Forms.Button();
			this.panel13 = new System.Windows.Forms.Panel();
			this.StatLastPaymentMethod = new System.Windows.Forms.Label();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.StatLastPayment = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.rasPhoneBook = new DotRas.RasPhoneBook(this.components);
			this.rasDialer = new DotRas.RasDialer(this.components);
			this.rasConnectionWatcher = new DotRas.RasConnectionWatcher(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.restoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CloseButton = new System.Windows.Forms.Button();
			this.WorkingPanel = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.WorkingInfo = new System.Windows.Forms.Label();
			this.pictureBox15 = new System.Windows.Forms.PictureBox();
			this.HeaderUsernamePanel = new System.Windows.Forms.Panel();
			this.HeaderUsername = new System.Windows.Forms.Label();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			HeaderPanel = new System.Windows.Forms.Panel();
			HeaderPanel.SuspendLayout();
			this.LoginPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.LoginInfoPanel.SuspendLayout();
			this.LoginErrorPanel.SuspendLayout();
			this.RegisterPanel.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.ConnectPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).BeginInit();
			this.StatusPanel.SuspendLayout();
			this.StatLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
			this.panel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OldFlag)).BeginInit();
			this.panel6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NewFlag)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.StatAccessPointFlag)).BeginInit();
			this.panel13.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rasConnectionWatcher)).BeginInit();
			this.contextMenuStrip.SuspendLayout();
			this.WorkingPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
			this.HeaderUsernamePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			HeaderPanel.BackgroundImage = global::CallaVan.Properties.Resources.header;
			resources.ApplyResources(HeaderPanel, "HeaderPanel");
			HeaderPanel.Controls.Add(this.HeadLoginButton);
			HeaderPanel.Controls.Add(this.HeaderTitle);
			HeaderPanel.Name = "HeaderPanel";
			// 
			// HeadLoginButton
			// 
			this.HeadLoginButton.BackgroundImage = global::CallaVan.Properties.Resources.button2_bg;
			this.HeadLoginButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.HeadLoginButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(236, 236, 237);
			this.HeadLoginButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(236, 236, 237);
			resources.ApplyResources(this.HeadLoginButton, "HeadLoginButton");
			this.HeadLoginButton.ForeColor = System.Drawing.Color.FromArgb(33, 123, 199);
			this.HeadLoginButton.Name = "HeadLoginButton";
			this.HeadLoginButton.UseVisualStyleBackColor = true;
			this.HeadLoginButton.Click += new System.EventHandler(this.ToLoginButton_Click);
			// 
			// HeaderTitle
			// 
			resources.ApplyResources(this.HeaderTitle, "HeaderTitle");
			this.HeaderTitle.BackColor = System.Drawing.Color.Transparent;
			this.HeaderTitle.ForeColor = System.Drawing.Color.White;
			this.HeaderTitle.Name = "HeaderTitle";
			// 
			// HeaderPanelLeftLine
			// 
			this.HeaderPanelLeftLine.BackColor = System.Drawing.Color.FromArgb(168, 232, 99);
			resources.ApplyResources(this.HeaderPanelLeftLine, "HeaderPanelLeftLine");
			this.HeaderPanelLeftLine.Name = "HeaderPanelLeftLine";
			// 
			// LoginPanel
			// 
			this.LoginPanel.Controls.Add(this.UsernameLabel);
			this.LoginPanel.Controls.Add(this.pictureBox2);
			this.LoginPanel.Controls.Add(this.pictureBox1);
			this.LoginPanel.Controls.Add(this.Password);
			this.LoginPanel.Controls.Add(this.Username);
			this.LoginPanel.Controls.Add(this.ForgottenPass);
			this.LoginPanel.Controls.Add(this.PasswordLabel);
			this.LoginPanel.Controls.Add(this.LoginInfoPanel);
			this.LoginPanel.Controls.Add(this.LoginErrorPanel);
			this.LoginPanel.Controls.Add(this.SaveLogin);
			this.LoginPanel.Controls.Add(this.LoginButton);
			resources.ApplyResources(this.LoginPanel, "LoginPanel");
			this.LoginPanel.Name = "LoginPanel";
			this.LoginPanel.VisibleChanged += new System.EventHandler(this.Panels_VisibleChanged);
			// 
			// UsernameLabel
			// 
			resources.ApplyResources(this.UsernameLabel, "UsernameLabel");
			this.UsernameLabel.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
			this.UsernameLabel.Name = "UsernameLabel";
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::CallaVan.Properties.Resources.password_ico;
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::CallaVan.Properties.Resources.username_ico;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// Password
			// 
			this.Password.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.Password.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.Password, "Password");
			this.Password.ForeColor = System.Drawing.Color.FromArgb(26, 113, 182);
			this.Password.Name = "Password";
			this.Password.UseSystemPasswordChar = true;
			this.Password.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Username_KeyPress);
			// 
			// Username
			// 
			this.Username.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.Username.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.Username, "Username");
			this.Username.ForeColor = System.Drawing.Color.FromArgb(26, 113, 182);
			this.Username.Name = "Username";
			this.Username.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Username_KeyPress);
			// 
			// ForgottenPass
			// 
			resources.ApplyResources(this.ForgottenPass, "ForgottenPass");
			this.ForgottenPass.Name = "ForgottenPass";
			this.ForgottenPass.TabStop = true;
			this.ForgottenPass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ForgottenPass_LinkClicked);
			// 
			// PasswordLabel
			// 
			resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
			this.PasswordLabel.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
			this.PasswordLabel.Name = "PasswordLabel";
			// 
			// LoginInfoPanel
			// 
			this.LoginInfoPanel.BackColor = System.Drawing.Color.Transparent;
			this.LoginInfoPanel.BackgroundImage = global::CallaVan.Properties.Resources.login_message;
			this.LoginInfoPanel.Controls.Add(this.LoginInfoLabel);
			resources.ApplyResources(this.LoginInfoPanel, "LoginInfoPanel");
			this.LoginInfoPanel.Name = "LoginInfoPanel";
			// 
			// LoginInfoLabel
			// 
			resources.ApplyResources(this.LoginInfoLabel, "LoginInfoLabel");
			this.LoginInfoLabel.ForeColor = System.Drawing.Color.Black;
			this.LoginInfoLabel.Name = "LoginInfoLabel";
			this.LoginInfoLabel.Click += new System.EventHandler(this.LoginInfoLabel_Click);
			// 
			// LoginErrorPanel
			// 
			this.LoginErrorPanel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.LoginErrorPanel, "LoginErrorPanel");
			this.LoginErrorPanel.Controls.Add(this.LoginErrorLabel);
			this.LoginErrorPanel.Name = "LoginErrorPanel";
			// 
			// LoginErrorLabel
			// 
			resources.ApplyResources(this.LoginErrorLabel, "LoginErrorLabel");
			this.LoginErrorLabel.ForeColor = System.Drawing.Color.FromArgb(202, 97, 20);
			this.LoginErrorLabel.Name = "LoginErrorLabel";
			// 
			// SaveLogin
			// 
			resources.ApplyResources(this.SaveLogin, "SaveLogin");
			this.SaveLogin.Name = "SaveLogin";
			this.SaveLogin.UseVisualStyleBackColor = true;
			// 
			// LoginButton
			// 
			this.LoginButton.BackColor = System.Drawing.Color.Transparent;
			this.LoginButton.BackgroundImage = global::CallaVan.Properties.Resources.button_bg;
			this.LoginButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LoginButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(2, 38, 67);
			this.LoginButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(2, 38, 67);
			resources.ApplyResources(this.LoginButton, "LoginButton");
			this.LoginButton.ForeColor = System.Drawing.Color.White;
			this.LoginButton.Name = "LoginButton";
			this.LoginButton.UseVisualStyleBackColor = false;
			this.LoginButton.Click += new System.EventHandler(this.LoginButton_Click);
			// 
			// RegisterPanel
			// 
			this.RegisterPanel.Controls.Add(this.flowLayoutPanel1);
			this.RegisterPanel.Controls.Add(this.tableLayoutPanel2);
			this.RegisterPanel.Controls.Add(this.pictureBox6);
			this.RegisterPanel.Controls.Add(this.pictureBox5);
			this.RegisterPanel.Controls.Add(this.pictureBox4);
			this.RegisterPanel.Controls.Add(this.pictureBox3);
			this.RegisterPanel.Controls.Add(this.RegisterButton);
			this.RegisterPanel.Controls.Add(this.RegConfirm);
			this.RegisterPanel.Controls.Add(this.RegPassword);
			this.RegisterPanel.Controls.Add(this.RegEmail);
			this.RegisterPanel.Controls.Add(this.RegUsername);
			this.RegisterPanel.Controls.Add(this.ToLoginButton);
			this.RegisterPanel.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
			resources.ApplyResources(this.RegisterPanel, "RegisterPanel");
			this.RegisterPanel.Name = "RegisterPanel";
			this.RegisterPanel.VisibleChanged += new System.EventHandler(this.Panels_VisibleChanged);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.Controls.Add(this.AcceptTerms);
			this.flowLayoutPanel1.Controls.Add(this.TermsLink);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// AcceptTerms
			// 
			resources.ApplyResources(this.AcceptTerms, "AcceptTerms");
			this.AcceptTerms.Name = "AcceptTerms";
			this.AcceptTerms.UseVisualStyleBackColor = true;
			// 
			// TermsLink
			// 
			resources.ApplyResources(this.TermsLink, "TermsLink");
			this.TermsLink.Name = "TermsLink";
			this.TermsLink.TabStop = true;
			this.TermsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TermsLink_LinkClicked);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.RegUsernameLabel, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.RegEmailLabel, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.RegPasswordLabel, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.RegConfirmLabel, 0, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// RegUsernameLabel
			// 
			resources.ApplyResources(this.RegUsernameLabel, "RegUsernameLabel");
			this.RegUsernameLabel.Name = "RegUsernameLabel";
			// 
			// RegEmailLabel
			// 
			resources.ApplyResources(this.RegEmailLabel, "RegEmailLabel");
			this.RegEmailLabel.Name = "RegEmailLabel";
			// 
			// RegPasswordLabel
			// 
			resources.ApplyResources(this.RegPasswordLabel, "RegPasswordLabel");
			this.RegPasswordLabel.Name = "RegPasswordLabel";
			// 
			// RegConfirmLabel
			// 
			resources.ApplyResources(this.RegConfirmLabel, "RegConfirmLabel");
			this.RegConfirmLabel.Name = "RegConfirmLabel";
			// 
			// pictureBox6
			// 
			this.pictureBox6.Image = global::CallaVan.Properties.Resources.email_ico;
			resources.ApplyResources(this.pictureBox6, "pictureBox6");
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.TabStop = false;
			// 
			// pictureBox5
			// 
			this.pictureBox5.Image = global::CallaVan.Properties.Resources.password_ico;
			resources.ApplyResources(this.pictureBox5, "pictureBox5");
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.TabStop = false;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = global::CallaVan.Properties.Resources.password_ico;
			resources.ApplyResources(this.pictureBox4, "pictureBox4");
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = global::CallaVan.Properties.Resources.username_ico;
			resources.ApplyResources(this.pictureBox3, "pictureBox3");
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.TabStop = false;
			// 
			// RegisterButton
			// 
			this.RegisterButton.BackgroundImage = global::CallaVan.Properties.Resources.button_bg;
			this.RegisterButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.RegisterButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(2, 38, 67);
			this.RegisterButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(2, 38, 67);
			resources.ApplyResources(this.RegisterButton, "RegisterButton");
			this.RegisterButton.ForeColor = System.Drawing.Color.White;
			this.RegisterButton.Name = "RegisterButton";
			this.RegisterButton.UseVisualStyleBackColor = true;
			this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
			// 
			// RegConfirm
			// 
			this.RegConfirm.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.RegConfirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.RegConfirm, "RegConfirm");
			this.RegConfirm.ForeColor = System.Drawing.Color.FromArgb(26, 113, 182);
			this.RegConfirm.Name = "RegConfirm";
			this.RegConfirm.UseSystemPasswordChar = true;
			this.RegConfirm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RegUsername_KeyPress);
			// 
			// RegPassword
			// 
			this.RegPassword.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.RegPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.RegPassword, "RegPassword");
			this.RegPassword.ForeColor = System.Drawing.Color.FromArgb(26, 113, 182);
			this.RegPassword.Name = "RegPassword";
			this.RegPassword.UseSystemPasswordChar = true;
			this.RegPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RegUsername_KeyPress);
			// 
			// RegEmail
			// 
			this.RegEmail.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.RegEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.RegEmail, "RegEmail");
			this.RegEmail.ForeColor = System.Drawing.Color.FromArgb(26, 113, 182);
			this.RegEmail.Name = "RegEmail";
			this.RegEmail.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RegUsername_KeyPress);
			// 
			// RegUsername
			// 
			this.RegUsername.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			this.RegUsername.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.RegUsername, "RegUsername");
			this.RegUsername.ForeColor = System.Drawing.Color.FromArgb(26, 113, 182);
			this.RegUsername.Name = "RegUsername";
			this.RegUsername.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RegUsername_KeyPress);
			// 
			// ToLoginButton
			// 
			this.ToLoginButton.BackgroundImage = global::CallaVan.Properties.Resources.button2_bg;
			this.ToLoginButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.ToLoginButton, "ToLoginButton");
			this.ToLoginButton.ForeColor = System.Drawing.Color.FromArgb(33, 123, 199);
			this.ToLoginButton.Name = "ToLoginButton";
			this.ToLoginButton.UseVisualStyleBackColor = true;
			this.ToLoginButton.Click += new System.EventHandler(this.ToLoginButton_Click);
			// 
			// ConnectPanel
			// 
			this.ConnectPanel.Controls.Add(this.protocolsComboBox);
			this.ConnectPanel.Controls.Add(this.label4);
			this.ConnectPanel.Controls.Add(this.panel1);
			this.ConnectPanel.Controls.Add(this.NewAccessPoints);
			this.ConnectPanel.Controls.Add(this.ConnLastPaymentMethod);
			this.ConnectPanel.Controls.Add(this.panel15);
			this.ConnectPanel.Controls.Add(this.panel14);
			this.ConnectPanel.Controls.Add(this.pictureBox17);
			this.ConnectPanel.Controls.Add(this.pictureBox16);
			this.ConnectPanel.Controls.Add(this.ConnLastPayment);
			this.ConnectPanel.Controls.Add(this.label3);
			this.ConnectPanel.Controls.Add(this.ConnExtendButton);
			this.ConnectPanel.Controls.Add(this.LogoutButton);
			this.ConnectPanel.Controls.Add(this.ConnectButton);
			this.ConnectPanel.Controls.Add(this.ConnTime);
			this.ConnectPanel.Controls.Add(this.ConnTimeLabel);
			this.ConnectPanel.Controls.Add(this.ConnAccessPointLabel);
			this.ConnectPanel.ForeColor = System.Drawing.Color.FromArgb(121, 121, 121);
			resources.ApplyResources(this.ConnectPanel, "ConnectPanel");
			this.ConnectPanel.Name = "ConnectPanel";
			this.ConnectPanel.VisibleChanged += new System.EventHandler(this.Panels_VisibleChanged);
			// 
			// protocolsComboBox
			// 
			this.protocolsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.protocolsComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.protocolsComboBox, "protocolsComboBox");
			this.protocolsComboBox.Name = "protocolsComboBox";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.label4.Name = "label4";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// NewAccessPoints
			// 
			this.NewAccessPoints.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
			resources.ApplyResources(this.NewAccessPoints, "NewAccessPoints");
			this.NewAccessPoints.ForeColor = System.Drawing.Color.FromArgb(26, 113, 182);
			this.NewAccessPoints.FormattingEnabled = true;
			this.NewAccessPoints.Name = "NewAccessPoints";
			// 
			// ConnLastPaymentMethod
			// 
			resources.ApplyResources(this.ConnLastPaymentMethod, "ConnLastPaymentMethod");
			this.ConnLastPaymentMethod.Name = "ConnLastPaymentMethod";
			// 
			// panel15
			// 
			this.panel15.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			resources.ApplyResources(this.panel15, "panel15");
			this.panel15.Name = "panel15";
			// 
			// panel14
			// 
			this.panel14.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			resources.ApplyResources(this.panel14, "panel14");
			this.panel14.Name = "panel14";
			// 
			// pictureBox17
			// 
			this.pictureBox17.Image = global::CallaVan.Properties.Resources.cal_ico;
			resources.ApplyResources(this.pictureBox17, "pictureBox17");
			this.pictureBox17.Name = "pictureBox17";
			this.pictureBox17.TabStop = false;
			// 
			// pictureBox16
			// 
			this.pictureBox16.Image = global::CallaVan.Properties.Resources.time_ico;
			resources.ApplyResources(this.pictureBox16, "pictureBox16");
			this.pictureBox16.Name = "pictureBox16";
			this.pictureBox16.TabStop = false;
			// 
			// ConnLastPayment
			// 
			resources.ApplyResources(this.ConnLastPayment, "ConnLastPayment");
			this.ConnLastPayment.Name = "ConnLastPayment";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ConnExtendButton
			// 
			this.ConnExtendButton.BackgroundImage = global::CallaVan.Properties.Resources.more_time;
			this.ConnExtendButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ConnExtendButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(2, 38, 67);
			this.ConnExtendButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(2, 38, 67);
			resources.ApplyResources(this.ConnExtendButton, "ConnExtendButton");
			this.ConnExtendButton.ForeColor = System.Drawing.Color.White;
			this.ConnExtendButton.Name = "ConnExtendButton";
			this.ConnExtendButton.UseVisualStyleBackColor = true;
			this.ConnExtendButton.Click += new System.EventHandler(this.ConnExtendButton_Click);
			// 
			// LogoutButton
			// 
			this.LogoutButton.BackgroundImage = global::CallaVan.Properties.Resources.button2_bg;
			this.LogoutButton.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.LogoutButton, "LogoutButton");
			this.LogoutButton.ForeColor = System.Drawing.Color.FromArgb(33, 123, 199);
			this.LogoutButton.Name = "LogoutButton";
			this.LogoutButton.UseVisualStyleBackColor = true;
			this.LogoutButton.Click += new System.EventHandler(this.LogoutButton_Click);
			// 
			// ConnectButton
			// 
			this.ConnectButton.BackgroundImage = global::CallaVan.Properties.Resources.button_bg;
			this.ConnectButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.ConnectButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(2, 38, 67);
			this.ConnectButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(2, 38, 67);
			resources.ApplyResources(this.ConnectButton, "ConnectButton");
			this.ConnectButton.ForeColor = System.Drawing.Color.White;
			this.ConnectButton.Name = "ConnectButton";
			this.ConnectButton.UseVisualStyleBackColor = true;
			this.ConnectButton.Click += new System.EventHandler(this.ConnectButton_Click);
			// 
			// ConnTime
			// 
			resources.ApplyResources(this.ConnTime, "ConnTime");
			this.ConnTime.Name = "ConnTime";
			// 
			// ConnTimeLabel
			// 
			resources.ApplyResources(this.ConnTimeLabel, "ConnTimeLabel");
			this.ConnTimeLabel.Name = "ConnTimeLabel";
			// 
			// ConnAccessPointLabel
			// 
			resources.ApplyResources(this.ConnAccessPointLabel, "ConnAccessPointLabel");
			this.ConnAccessPointLabel.Name = "ConnAccessPointLabel";
			// 
			// StatusPanel
			// 
			this.StatusPanel.Controls.Add(this.StatLayoutPanel);
			this.StatusPanel.Controls.Add(this.button1);
			this.StatusPanel.Controls.Add(this.DisconnectButton);
			this.StatusPanel.Controls.Add(this.panel13);
			this.StatusPanel.Controls.Add(this.label1);
			resources.ApplyResources(this.StatusPanel, "StatusPanel");
			this.StatusPanel.Name = "StatusPanel";
			this.StatusPanel.VisibleChanged += new System.EventHandler(this.Panels_VisibleChanged);
			// 
			// StatLayoutPanel
			// 
			resources.ApplyResources(this.StatLayoutPanel, "StatLayoutPanel");
			this.StatLayoutPanel.Controls.Add(this.pictureBox14, 0, 8);
			this.StatLayoutPanel.Controls.Add(this.pictureBox12, 0, 4);
			this.StatLayoutPanel.Controls.Add(this.panel12, 2, 8);
			this.StatLayoutPanel.Controls.Add(this.pictureBox11, 0, 2);
			this.StatLayoutPanel.Controls.Add(this.panel11, 0, 7);
			this.StatLayoutPanel.Controls.Add(this.panel9, 0, 3);
			this.StatLayoutPanel.Controls.Add(this.panel8, 0, 9);
			this.StatLayoutPanel.Controls.Add(this.panel7, 0, 1);
			this.StatLayoutPanel.Controls.Add(this.OldIp, 3, 0);
			this.StatLayoutPanel.Controls.Add(this.panel5, 2, 0);
			this.StatLayoutPanel.Controls.Add(this.OldIpLabel, 1, 0);
			this.StatLayoutPanel.Controls.Add(this.NewIp, 3, 2);
			this.StatLayoutPanel.Controls.Add(this.panel6, 2, 2);
			this.StatLayoutPanel.Controls.Add(this.NewIpLabel, 1, 2);
			this.StatLayoutPanel.Controls.Add(this.pictureBox10, 0, 0);
			this.StatLayoutPanel.Controls.Add(this.StatTimeLabel, 1, 8);
			this.StatLayoutPanel.Controls.Add(this.StatAccessPointLabel, 1, 4);
			this.StatLayoutPanel.Controls.Add(this.panel4, 2, 4);
			this.StatLayoutPanel.Controls.Add(this.panel10, 2, 4);
			this.StatLayoutPanel.ForeColor = System.Drawing.Color.FromArgb(116, 116, 116);
			this.StatLayoutPanel.Name = "StatLayoutPanel";
			// 
			// pictureBox14
			// 
			this.pictureBox14.Image = global::CallaVan.Properties.Resources.dot_ico;
			resources.ApplyResources(this.pictureBox14, "pictureBox14");
			this.pictureBox14.Name = "pictureBox14";
			this.pictureBox14.TabStop = false;
			// 
			// pictureBox12
			// 
			this.pictureBox12.Image = global::CallaVan.Properties.Resources.dot_ico;
			resources.ApplyResources(this.pictureBox12, "pictureBox12");
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.TabStop = false;
			// 
			// panel12
			// 
			this.StatLayoutPanel.SetColumnSpan(this.panel12, 2);
			this.panel12.Controls.Add(this.pictureBox8);
			this.panel12.Controls.Add(this.StatTime);
			resources.ApplyResources(this.panel12, "panel12");
			this.panel12.Name = "panel12";
			// 
			// pictureBox8
			// 
			this.pictureBox8.Image = global::CallaVan.Properties.Resources.time_ico;
			resources.ApplyResources(this.pictureBox8, "pictureBox8");
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.TabStop = false;
			// 
			// StatTime
			// 
			resources.ApplyResources(this.StatTime, "StatTime");
			this.StatTime.Name = "StatTime";
			// 
			// pictureBox11
			// 
			this.pictureBox11.Image = global::CallaVan.Properties.Resources.dot_ico;
			resources.ApplyResources(this.pictureBox11, "pictureBox11");
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.TabStop = false;
			// 
			// panel11
			// 
			this.panel11.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			this.StatLayoutPanel.SetColumnSpan(this.panel11, 4);
			resources.ApplyResources(this.panel11, "panel11");
			this.panel11.Name = "panel11";
			// 
			// panel9
			// 
			this.panel9.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			this.StatLayoutPanel.SetColumnSpan(this.panel9, 4);
			resources.ApplyResources(this.panel9, "panel9");
			this.panel9.Name = "panel9";
			// 
			// panel8
			// 
			this.panel8.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			this.StatLayoutPanel.SetColumnSpan(this.panel8, 4);
			resources.ApplyResources(this.panel8, "panel8");
			this.panel8.Name = "panel8";
			// 
			// panel7
			// 
			this.panel7.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			this.StatLayoutPanel.SetColumnSpan(this.panel7, 4);
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.Name = "panel7";
			// 
			// OldIp
			// 
			resources.ApplyResources(this.OldIp, "OldIp");
			this.OldIp.Name = "OldIp";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.OldCountry);
			this.panel5.Controls.Add(this.OldFlag);
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			// 
			// OldCountry
			// 
			resources.ApplyResources(this.OldCountry, "OldCountry");
			this.OldCountry.Name = "OldCountry";
			// 
			// OldFlag
			// 
			resources.ApplyResources(this.OldFlag, "OldFlag");
			this.OldFlag.Name = "OldFlag";
			this.OldFlag.TabStop = false;
			// 
			// OldIpLabel
			// 
			resources.ApplyResources(this.OldIpLabel, "OldIpLabel");
			this.OldIpLabel.Name = "OldIpLabel";
			// 
			// NewIp
			// 
			resources.ApplyResources(this.NewIp, "NewIp");
			this.NewIp.Name = "NewIp";
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.NewCountry);
			this.panel6.Controls.Add(this.NewFlag);
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.Name = "panel6";
			// 
			// NewCountry
			// 
			resources.ApplyResources(this.NewCountry, "NewCountry");
			this.NewCountry.Name = "NewCountry";
			// 
			// NewFlag
			// 
			resources.ApplyResources(this.NewFlag, "NewFlag");
			this.NewFlag.Name = "NewFlag";
			this.NewFlag.TabStop = false;
			// 
			// NewIpLabel
			// 
			resources.ApplyResources(this.NewIpLabel, "NewIpLabel");
			this.NewIpLabel.Name = "NewIpLabel";
			// 
			// pictureBox10
			// 
			this.pictureBox10.Image = global::CallaVan.Properties.Resources.dot_ico;
			resources.ApplyResources(this.pictureBox10, "pictureBox10");
			this.pictureBox10.Name = "pictureBox10";
			this.pictureBox10.TabStop = false;
			// 
			// StatTimeLabel
			// 
			resources.ApplyResources(this.StatTimeLabel, "StatTimeLabel");
			this.StatTimeLabel.Name = "StatTimeLabel";
			// 
			// StatAccessPointLabel
			// 
			resources.ApplyResources(this.StatAccessPointLabel, "StatAccessPointLabel");
			this.StatAccessPointLabel.Name = "StatAccessPointLabel";
			// 
			// panel4
			// 
			this.StatLayoutPanel.SetColumnSpan(this.panel4, 2);
			this.panel4.Controls.Add(this.StatAccessPointFlag);
			this.panel4.Controls.Add(this.StatAccessPoint);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			// 
			// StatAccessPointFlag
			// 
			resources.ApplyResources(this.StatAccessPointFlag, "StatAccessPointFlag");
			this.StatAccessPointFlag.Name = "StatAccessPointFlag";
			this.StatAccessPointFlag.TabStop = false;
			// 
			// StatAccessPoint
			// 
			resources.ApplyResources(this.StatAccessPoint, "StatAccessPoint");
			this.StatAccessPoint.Name = "StatAccessPoint";
			// 
			// panel10
			// 
			this.panel10.BackColor = System.Drawing.Color.FromArgb(38, 131, 210);
			this.StatLayoutPanel.SetColumnSpan(this.panel10, 4);
			resources.ApplyResources(this.panel10, "panel10");
			this.panel10.Name = "panel10";
			// 
			// button1
			// 
			this.button1.BackgroundImage = global::CallaVan.Properties.Resources.more_time;
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(2, 38, 67);
			this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(2, 38, 67);
			resources.ApplyResources(this.button1, "button1");
			this.button1.ForeColor = System.Drawing.Color.White;
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.ConnExtendButton_Click);
			// 
			// DisconnectButton
			// 
			this.DisconnectButton.BackgroundImage = global::CallaVan.Properties.Resources.button_bg;
			this.DisconnectButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.DisconnectButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(2, 38, 67);
			this.DisconnectButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(2, 38, 67);
			resources.ApplyResources(this.DisconnectButton, "DisconnectButton");
			this.DisconnectButton.ForeColor = System.Drawing.Color.White;
			this.DisconnectButton.Name = "DisconnectButton";
			this.DisconnectButton.UseVisualStyleBackColor = true;
			this.DisconnectButton.Click += new System.EventHandler(this.DisconnectButton_Click);
			// 
			// panel13
			// 
			this.panel13.Controls.Add(this.StatLastPaymentMethod);
			this.panel13.Controls.Add(this.pictureBox9);
			this.panel13.Controls.Add(this.StatLastPayment);
			resources.ApplyResources(this.panel13, "panel13");
			this.panel13.Name = "panel13";
			// 
			// StatLastPaymentMethod
			// 
			resources.ApplyResources(this.StatLastPaymentMethod, "StatLastPaymentMethod");
			this.StatLastPaymentMethod.Name = "StatLastPaymentMethod";
			// 
			// pictureBox9
			// 
			this.pictureBox9.Image = global::CallaVan.Properties.Resources.cal_ico;
			resources.ApplyResources(this.pictureBox9, "pictureBox9");
			this.pictureBox9.Name = "pictureBox9";
			this.pictureBox9.TabStop = false;
			// 
			// StatLastPayment
			// 
			resources.ApplyResources(this.StatLastPayment, "StatLastPayment");
			this.StatLastPayment.Name = "StatLastPayment";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// rasPhoneBook
			// 
			this.rasPhoneBook.SynchronizingObject = this;
			// 
			// rasDialer
			// 
			this.rasDialer.Credentials = null;
			this.rasDialer.HangUpPollingInterval = 0;
			this.rasDialer.SynchronizingObject = this;
			this.rasDialer.DialCompleted += new System.EventHandler<DotRas.DialCompletedEventArgs>(this.rasDialer_DialCompleted);
			// 
			// rasConnectionWatcher
			// 
			this.rasConnectionWatcher.EnableRaisingEvents = true;
			this.rasConnectionWatcher.Handle = null;
			this.rasConnectionWatcher.SynchronizingObject = this;
			this.rasConnectionWatcher.Connected += new System.EventHandler<DotRas.RasConnectionEventArgs>(this.rasConnectionWatcher_Connected);
			this.rasConnectionWatcher.Disconnected += new System.EventHandler<DotRas.RasConnectionEventArgs>(this.rasConnectionWatcher_Disconnected);
			// 
			// notifyIcon
			// 
			this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
			resources.ApplyResources(this.notifyIcon, "notifyIcon");
			this.notifyIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_Click);
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.restoreToolStripMenuItem,
			this.toolStripSeparator1,
			this.exitToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// restoreToolStripMenuItem
			// 
			this.restoreToolStripMenuItem.Name = "restoreToolStripMenuItem";
			resources.ApplyResources(this.restoreToolStripMenuItem, "restoreToolStripMenuItem");
			this.restoreToolStripMenuItem.Click += new System.EventHandler(this.restoreToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.CloseButton, "CloseButton");
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// WorkingPanel
			// 
			this.WorkingPanel.Controls.Add(this.label2);
			this.WorkingPanel.Controls.Add(this.WorkingInfo);
			this.WorkingPanel.Controls.Add(this.pictureBox15);
			resources.ApplyResources(this.WorkingPanel, "WorkingPanel");
			this.WorkingPanel.Name = "WorkingPanel";
			this.WorkingPanel.VisibleChanged += new System.EventHandler(this.Panels_VisibleChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.FromArgb(104, 104, 104);
			this.label2.Name = "label2";
			// 
			// WorkingInfo
			// 
			resources.ApplyResources(this.WorkingInfo, "WorkingInfo");
			this.WorkingInfo.BackColor = System.Drawing.Color.Transparent;
			this.WorkingInfo.Name = "WorkingInfo";
			// 
			// pictureBox15
			// 
			this.pictureBox15.Image = global::CallaVan.Properties.Resources.soft2_load;
			resources.ApplyResources(this.pictureBox15, "pictureBox15");
			this.pictureBox15.Name = "pictureBox15";
			this.pictureBox15.TabStop = false;
			// 
			// HeaderUsernamePanel
			// 
			this.HeaderUsernamePanel.Controls.Add(this.HeaderUsername);
			this.HeaderUsernamePanel.Controls.Add(this.pictureBox7);
			resources.ApplyResources(this.HeaderUsernamePanel, "HeaderUsernamePanel");
			this.HeaderUsernamePanel.Name = "HeaderUsernamePanel";
			// 
			// HeaderUsername
			// 
			resources.ApplyResources(this.HeaderUsername, "HeaderUsername");
			this.HeaderUsername.ForeColor = System.Drawing.Color.FromArgb(25, 113, 181);
			this.HeaderUsername.Name = "HeaderUsername";
			// 
			// pictureBox7
			// 
			this.pictureBox7.Image = global::CallaVan.Properties.Resources.username_ico;
			resources.ApplyResources(this.pictureBox7, "pictureBox7");
			this.pictureBox7.Name = "pictureBox7";
			this.pictureBox7.TabStop = false;
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.CloseButton;
			this.Controls.Add(this.HeaderUsernamePanel);
			this.Controls.Add(HeaderPanel);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.HeaderPanelLeftLine);
			this.Controls.Add(this.LoginPanel);
			this.Controls.Add(this.StatusPanel);
			this.Controls.Add(this.RegisterPanel);
			this.Controls.Add(this.WorkingPanel);
			this.Controls.Add(this.ConnectPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			HeaderPanel.ResumeLayout(false);
			HeaderPanel.PerformLayout();
			this.LoginPanel.ResumeLayout(false);
			this.LoginPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.LoginInfoPanel.ResumeLayout(false);
			this.LoginInfoPanel.PerformLayout();
			this.LoginErrorPanel.ResumeLayout(false);
			this.LoginErrorPanel.PerformLayout();
			this.RegisterPanel.ResumeLayout(false);
			this.RegisterPanel.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ConnectPanel.ResumeLayout(false);
			this.ConnectPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox17)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox16)).EndInit();
			this.StatusPanel.ResumeLayout(false);
			this.StatusPanel.PerformLayout();
			this.StatLayoutPanel.ResumeLayout(false);
			this.StatLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
			this.panel12.ResumeLayout(false);
			this.panel12.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.OldFlag)).EndInit();
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NewFlag)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.StatAccessPointFlag)).EndInit();
			this.panel13.ResumeLayout(false);
			this.panel13.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rasConnectionWatcher)).EndInit();
			this.contextMenuStrip.ResumeLayout(false);
			this.WorkingPanel.ResumeLayout(false);
			this.WorkingPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
			this.HeaderUsernamePanel.ResumeLayout(false);
			this.HeaderUsernamePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel LoginPanel;
		private System.Windows.Forms.LinkLabel ForgottenPass;
		private System.Windows.Forms.CheckBox SaveLogin;
		private System.Windows.Forms.Button LoginButton;
		private System.Windows.Forms.Label PasswordLabel;
		private System.Windows.Forms.Label UsernameLabel;
		private System.Windows.Forms.TextBox Password;
		private System.Windows.Forms.TextBox Username;
		private System.Windows.Forms.Panel RegisterPanel;
		private System.Windows.Forms.Panel ConnectPanel;
		private System.Windows.Forms.Panel StatusPanel;
		private System.Windows.Forms.Label RegUsernameLabel;
		private System.Windows.Forms.Label ConnAccessPointLabel;
		private System.Windows.Forms.Label StatAccessPointLabel;
		private System.Windows.Forms.Button ToLoginButton;
		private System.Windows.Forms.TextBox RegPassword;
		private System.Windows.Forms.Label RegPasswordLabel;
		private System.Windows.Forms.TextBox RegEmail;
		private System.Windows.Forms.TextBox RegUsername;
		private System.Windows.Forms.Label RegEmailLabel;
		private System.Windows.Forms.TextBox RegConfirm;
		private System.Windows.Forms.Label RegConfirmLabel;
		private System.Windows.Forms.Button RegisterButton;
		private System.Windows.Forms.CheckBox AcceptTerms;
		private System.Windows.Forms.LinkLabel TermsLink;
		private System.Windows.Forms.Label ConnTime;
		private System.Windows.Forms.Label ConnTimeLabel;
		private System.Windows.Forms.Button LogoutButton;
		private System.Windows.Forms.Button ConnectButton;
		private System.Windows.Forms.Button DisconnectButton;
		private System.Windows.Forms.Label StatTimeLabel;
		/// <summary>
		/// Shared by phonebook, phonebookAdvanced and disconnect. Each of them opens it and
		/// disposes it when done.
		/// </summary>
		private DotRas.RasPhoneBook rasPhoneBook;
		/// <summary>
		/// Dials asynchronously and reports the result through rasDialer_DialCompleted.
		/// </summary>
		private DotRas.RasDialer rasDialer;
		/// <summary>
		/// Raises Connected and Disconnected for RAS connections. Its handlers filter on
		/// ConnectionName.
		/// </summary>
		private DotRas.RasConnectionWatcher rasConnectionWatcher;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.Button CloseButton;
		private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.Label StatTime;
		private System.Windows.Forms.PictureBox StatAccessPointFlag;
		private System.Windows.Forms.Label StatAccessPoint;
		private System.Windows.Forms.Label NewIp;
		private System.Windows.Forms.Label OldIp;
		private System.Windows.Forms.Label NewIpLabel;
		private System.Windows.Forms.Label OldIpLabel;
		private System.Windows.Forms.Panel WorkingPanel;
		private System.Windows.Forms.Label WorkingInfo;
		private System.Windows.Forms.PictureBox NewFlag;
		private System.Windows.Forms.PictureBox OldFlag;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel LoginErrorPanel;
		private System.Windows.Forms.Label LoginErrorLabel;
		private System.Windows.Forms.Panel LoginInfoPanel;
		private System.Windows.Forms.Label LoginInfoLabel;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.Panel HeaderUsernamePanel;
		private System.Windows.Forms.Label HeaderUsername;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.Button ConnExtendButton;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.TableLayoutPanel StatLayoutPanel;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label NewCountry;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label OldCountry;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label StatLastPayment;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.PictureBox pictureBox8;
		private System.Windows.Forms.Panel panel13;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.PictureBox pictureBox12;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label ConnLastPayment;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel15;
		private System.Windows.Forms.Panel panel14;
		private System.Windows.Forms.PictureBox pictureBox17;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.Label ConnLastPaymentMethod;
		private System.Windows.Forms.Label StatLastPaymentMethod;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Panel HeaderPanelLeftLine;
		private System.Windows.Forms.Button HeadLoginButton;
		private System.Windows.Forms.Label HeaderTitle;
		private System.Windows.Forms.ListBox NewAccessPoints;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Item 0 is always "Auto", which makes ConnectButton_Click start with the first capable
		/// protocol.
		/// </summary>
		private System.Windows.Forms.ComboBox protocolsComboBox;
	}
}
