using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CallaVan {
	/// <summary>
	/// A balloon on the tray icon.
	/// </summary>
	public class ToolTip {
		private readonly string title;
		private readonly string text;

		public ToolTip(string title, string text) {
			this.title = title;
			this.text = text;
		}

		public virtual void show(NotifyIcon notifyIcon, int ms) {
			// The balloon belongs to the window's thread; the ads come from a thread of their own.
			Form window = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
			MethodInvoker balloon = () => notifyIcon.ShowBalloonTip(ms, title, text, ToolTipIcon.Info);
			if (window != null && window.InvokeRequired) {
				window.BeginInvoke(balloon);
			}
			else {
				balloon();
			}
		}
	}

	/// <summary>
	/// An ad's balloon on the tray icon: clicking it opens the ad's address.
	/// </summary>
	public class AdvertisementToolTip : ToolTip {
		private readonly Uri url;

		public AdvertisementToolTip(string title, string message, Uri url) : base(title, message) {
			this.url = url;
		}

		public override void show(NotifyIcon notifyIcon, int ms) {
			EventHandler clicked = null, closed = null;
			clicked = (sender, e) => {
				closed(sender, e);
				try {
					Process.Start(url.ToString());
				}
				catch (Exception exc) {
					MessageBox.Show(exc.Message);
				}
			};
			closed = (sender, e) => {
				notifyIcon.BalloonTipClicked -= clicked;
				notifyIcon.BalloonTipClosed -= closed;
			};
			notifyIcon.BalloonTipClicked += clicked;
			notifyIcon.BalloonTipClosed += closed;
			base.show(notifyIcon, ms);
		}
	}
}
