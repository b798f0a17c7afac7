/*
 * Dials real VPN connections through MainForm and DotRas, using the phone book entry named by
 * MainForm.ConnectionName. Each test logs a fresh account in, picks an access point index and
 * protocol with Window.Connect, then inspects the entry with Window.Entry. The static
 * MainForm.isConnected flag shows the dial state, and disconnect, exit and uninstall are each
 * expected to leave no connection. Index 0 is localhost and index 1 is the point that never
 * resolves, as listed in the login test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DotRas;
using Xunit;

namespace CallaVan.Tests {
	public class ConnectTests {
		[Fact]
		public void AutoConnectsShowsTheStatusAndDisconnectResetsTheEntry() {
			Window.FirstStart(false);
			using (Window window = new Window()) {
				window.LogIn(Window.NewAccount());
				window.Connect(0, "Auto");
				Window.Until(() => window.Shows("StatusPanel"));
				Assert.True(MainForm.isConnected);
				// With Auto, the entry is left on the PPTP device here.
				Assert.Equal("WAN Miniport (PPTP)", Window.Entry().Device.Name);
				Assert.Equal("This machine", window.Text("StatAccessPoint"));
				// Either of two tray balloons is enough to end the wait.
				Window.Until(() => Window.Balloon("More time") || Window.Balloon("Invite a friend"));
				string time = window.Text("StatTime");
				Assert.EndsWith("(free)", time);
				// The remaining time keeps ticking, so a changed label shows that the timer runs.
				Window.Until(() => window.Text("StatTime") != time);
				// NewIp reads "..." until it is known. When dialing localhost it equals the old
				// address.
				Window.Until(() => window.Text("NewIp") != "..." && window.Text("NewIp") == window.Text("OldIp"));

				window.Click("DisconnectButton");
				Window.Until(() => window.Shows("LoginPanel"));
				Assert.False(MainForm.isConnected);
				// On disconnect, the entry's number is reset to 127.0.0.1.
				Assert.Equal("127.0.0.1", Window.Entry().PhoneNumber);
			}
		}
	
		[Theory]
		[InlineData("PPTP", RasVpnStrategy.PptpOnly)]
		[InlineData("L2TP", RasVpnStrategy.L2tpOnly)]
		[InlineData("SSTP", RasVpnStrategy.SstpOnly)]
		[InlineData("IKEv2", RasVpnStrategy.IkeV2Only)]
		public void ChosenProtocolMakesItsEntry(string protocol, RasVpnStrategy strategy) {
			Window.FirstStart(false);
			RasPhoneBook phoneBook = new RasPhoneBook();
			phoneBook.Open(true);
			// The entry is removed first, so the form must build it for the chosen protocol from
			// nothing.
			phoneBook.Entries.Remove(MainForm.ConnectionName);
			using (Window window = new Window()) {
				window.LogIn(Window.NewAccount());
				window.Connect(0, protocol);
				Window.Until(() => window.Shows("StatusPanel"));
				RasEntry entry = Window.Entry();
				Assert.Equal(strategy, entry.VpnStrategy);
				Assert.Equal("WAN Miniport (" + protocol + ")", entry.Device.Name);
				// While connected, the entry holds the access point's address.
				Assert.Equal("localhost", entry.PhoneNumber);
				Assert.Equal(protocol == "L2TP", entry.Options.UsePreSharedKey);
				Assert.Equal(protocol == "IKEv2", entry.Options.RequireEap);
				Assert.Equal(protocol == "IKEv2" ? 26 : 0, entry.CustomAuthKey);
				window.Click("DisconnectButton");
				Window.Until(() => window.Shows("LoginPanel"));
			}
		}

		[Fact]
		public void UnreachablePointTriesEachProtocolThenShowsAndLogsTheError() {
			Window.FirstStart(false);
			string username = Window.NewAccount();
			// Console output goes to a synchronized writer because the form may log from other
			// threads. The real console is restored in finally.
			StringWriter log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(TextWriter.Synchronized(log));
			try {
				using (Window window = new Window()) {
					window.LogIn(username);
					window.Connect(1, "Auto");
					// Each protocol waits for the name lookup to fail.
					Assert.StartsWith("Could not connect.\nError #868: ", Window.Message(90000));
					// After the failed Auto run, the entry is left on the L2TP device.
					Assert.Equal("WAN Miniport (L2TP)", Window.Entry().Device.Name);
					// The logged line has the user name and the error number, each between spaces.
					Window.Until(() => log.ToString().Contains(" " + username + " 868 "));
					// Afterwards the form returns to the connect panel with the button enabled for
					// another try.
					Window.Until(() => window.Shows("ConnectPanel") && window.Read(() => window.Get<Button>("ConnectButton").Enabled));
					Assert.False(MainForm.isConnected);
				}
			}
			finally {
				Console.SetOut(console);
			}
		}

		[Fact]
		public void ExitWhileConnectedDisconnectsFirst() {
			Window.FirstStart(false);
			// There is no using block here, because the window's fields are read after Dispose.
			Window window = new Window();
			window.LogIn(Window.NewAccount());
			window.Connect(0, "Auto");
			Window.Until(() => window.Shows("StatusPanel"));
			// The ads thread is fetched before disposal so that it can be joined afterwards.
			Thread advertisement = window.Get<Thread>("advertisement");
			// Dispose quits through the tray Exit item, which must hang up before the form's
			// thread ends.
			window.Dispose();
			Assert.False(MainForm.isConnected);
			Assert.Equal("127.0.0.1", Window.Entry().PhoneNumber);
			// Under Mono a shown icon or a living ads thread holds the end of the process.
			Assert.False(window.Get<NotifyIcon>("notifyIcon").Visible);
			// The ads thread must end within five seconds.
			Assert.True(advertisement.Join(5000));
		}

		[Fact]
		public void CloseGoesToTheTrayAndTheTrayBringsTheWindowBackAsItWas() {
			Window.FirstStart(false);
			using (Window window = new Window()) {
				window.LogIn(Window.NewAccount());
				window.Connect(0, "Auto");
				Window.Until(() => window.Shows("StatusPanel"));
				NotifyIcon notifyIcon = window.Get<NotifyIcon>("notifyIcon");
				// A left tray click is raised by calling NotifyIcon's non-public OnMouseClick on
				// the form's thread.
				Action trayClick = () => window.Do(() => typeof(NotifyIcon).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(notifyIcon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) }));
				// The close button (Esc) and the tray menu's Restore, then the title bar's close and a tray click.
				foreach (Action[] closeAndRestore in new[] {
					new Action[] { () => window.Click("CloseButton"), () => window.Click("restoreToolStripMenuItem") },
					new Action[] { () => window.Do(window.Form.Close), trayClick } }) {
					// Again until the window manager, which minimises, has taken the window.
					Window.Until(() => {
						// Close, wait half a second, then check that the form is hidden.
						closeAndRestore[0]();
						Thread.Sleep(500);
						return !window.Read(() => window.Form.Visible);
					});
					closeAndRestore[1]();
					// Restoring must show the form again in the Normal state, not minimised.
					Window.Until(() => window.Read(() => window.Form.Visible && window.Form.WindowState == FormWindowState.Normal));
					// Time for a start run again, which would drop the connection.
					Thread.Sleep(3000);
					// After the wait, the status panel is still up and the connection holds.
					Assert.True(window.Shows("StatusPanel"));
					Assert.True(MainForm.isConnected);
				}
			}
		}

		[Fact]
		public void UninstallHangsUpAndRemovesTheEntry() {
			// A connection is dialed outside the form so that uninstall has something to hang up.
			Window.Dial("localhost");
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Alone in its folder, CallaVan.exe finds DotRas only among its embedded resources.
			File.Copy(typeof(MainForm).Assembly.Location, Path.Combine(folder, "CallaVan.exe"));
			// The copy is run under mono with the uninstall argument. It must exit with code 0
			// within a minute.
			System.Diagnostics.Process uninstall = System.Diagnostics.Process.Start("mono", "\"" + Path.Combine(folder, "CallaVan.exe") + "\" uninstall");
			Assert.True(uninstall.WaitForExit(60000));
			Assert.Equal(0, uninstall.ExitCode);
			// The entry must be gone and nothing connected. The temporary folder is deleted last.
			Assert.Null(Window.Entry());
			Assert.False(MainForm.isConnected);
			Directory.Delete(folder, true);
		}
	}
}
