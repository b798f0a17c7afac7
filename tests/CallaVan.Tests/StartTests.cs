/*
 * Covers what MainForm does at start: the panel it opens on, the language of its texts, the
 * settings that shape it, the GUID it keeps, dropping a connection found already up, and refusing
 * a second instance. The window tests reset the stored login with Window.FirstStart.
 * Settings.Default is shared by every test, so the changed Skin and Title are put back in finally.
 */
using System.Drawing;
using System.Reflection;
using System.Threading;
using CallaVan.Properties;
using Xunit;

namespace CallaVan.Tests {
	public class StartTests {
		[Fact]
		public void OpensOnRegisterAtFirstStartThenOnLogin() {
			// ShowRegisterOnStart set to true opens the register panel, and false opens the login
			// panel.
			Window.FirstStart(true);
			using (Window window = new Window()) {
				Assert.True(window.Shows("RegisterPanel"));
				Assert.False(window.Shows("LoginPanel"));
				Assert.Equal("Register", window.Text("HeaderTitle"));
			}
			Window.FirstStart(false);
			using (Window window = new Window()) {
				Assert.True(window.Shows("LoginPanel"));
				Assert.False(window.Shows("RegisterPanel"));
			}
		}

		[Fact]
		public void BulgarianShowsBulgarianTexts() {
			Window.FirstStart(false);
			string username = Window.NewAccount();
			using (Window window = new Window("bg")) {
				Assert.Equal("Вход", window.Text("HeaderTitle"));
				Assert.Equal("Парола:", window.Text("PasswordLabel"));
				window.LogIn(username);
				// Set again each second by a timer.
				window.Type("ConnTimeLabel", "");
				Window.Until(() => window.Text("ConnTimeLabel") != "");
				Assert.Equal("Оставащо време:", window.Text("ConnTimeLabel"));
				Assert.EndsWith("(безплатно)", window.Text("ConnTime"));
			}
		}

		[Fact]
		public void SettingsShapeTheWindow() {
			Window.FirstStart(false);
			// An empty GUID makes the first start create one, and the second start must keep it
			// unchanged.
			Settings.Default.GUID = "";
			Settings.Default["Skin"] = "alpha";
			Settings.Default["Title"] = "Calla test";
			try {
				using (Window window = new Window()) {
					Assert.Equal("Calla test", window.Read(() => window.Form.Text));
					// The alpha skin gives the header's left line this colour.
					Assert.Equal(Color.FromArgb(255, 217, 54).ToArgb(), window.Read(() => window.Get<System.Windows.Forms.Panel>("HeaderPanelLeftLine").BackColor.ToArgb()));
				}
				string guid = Settings.Default.GUID;
				Assert.NotEqual("", guid);
				using (new Window()) {
					Assert.Equal(guid, Settings.Default.GUID);
				}
			}
			finally {
				Settings.Default["Skin"] = "";
				Settings.Default["Title"] = "CallaVan";
			}
		}

		[Fact]
		public void ConnectionFoundAtStartIsDroppedFirst() {
			Window.FirstStart(false);
			// A connection dialed before the window opens must be hung up at start, which leaves
			// the entry reset to 127.0.0.1.
			Window.Dial("localhost");
			using (Window window = new Window()) {
				Window.Until(() => !MainForm.isConnected && window.Shows("LoginPanel"));
				Assert.Equal("127.0.0.1", Window.Entry().PhoneNumber);
			}
		}

		[Fact]
		public void SecondStartIsRefused() {
			MethodInfo checkPrevious = typeof(Program).GetMethod("CheckPrevious", BindingFlags.Static | BindingFlags.NonPublic);
			// The first call on this thread is not refused, while a call from a second thread is.
			Assert.False((bool)checkPrevious.Invoke(null, null));
			bool refused = false;
			Thread second = new Thread(() => refused = (bool)checkPrevious.Invoke(null, null));
			second.Start();
			second.Join();
			Assert.True(refused);
			// Registered window message ids lie between 0xC000 and 0xFFFF, and registering the
			// SingleInstance name again returns the same id.
			Assert.InRange(Program.MessageId, 0xC000, 0xFFFF);
			Assert.Equal(Program.MessageId, Program.RegisterWindowMessage(Settings.Default.SingleInstance));
		}
	}
}
