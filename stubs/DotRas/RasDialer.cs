// Stand-in for Windows RAS behind the DotRas library (see RasPhoneBook.cs): dialing, the connections
// of every process of the user, and the watchers that hear of them. The connections are recorded in
// rasconnections.txt beside the user's phonebook, one line each, from the dial until HangUp.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace DotRas {
	public enum RasUpdateCredential { None, User }
	public enum RasProjectionType { IP }

	public sealed class RasHandle {
	}

	public class RasException : Exception {
		public const int CannotFindPhoneBookEntry = 623;
		public const int DeviceDoesNotExist = 608;
		public const int AuthenticationFailure = 691;
		public const int DnsNameNotResolvable = 868;

		private static readonly Dictionary<int, string> messages = new Dictionary<int, string> {
			{ CannotFindPhoneBookEntry, "The remote access connection could not find the phone book entry." },
			{ DeviceDoesNotExist, "The device does not exist." },
			{ AuthenticationFailure, "The remote connection was denied because the user name and password combination you provided is not recognized." },
			{ DnsNameNotResolvable, "The remote connection was not made because the name of the remote access server did not resolve." }
		};

		/// <summary>
		/// In this stub a code outside the four above makes this constructor throw
		/// KeyNotFoundException, while DotRas takes the message from Windows for any RAS error
		/// code.
		/// </summary>
		public RasException(int errorCode) : base(messages[errorCode]) {
			ErrorCode = errorCode;
		}

		public int ErrorCode { get; private set; }
	}

	public class DialCompletedEventArgs : AsyncCompletedEventArgs {
		internal DialCompletedEventArgs(RasException error) : base(error, false, null) {
			Connected = error == null;
		}

		/// <summary>
		/// TimedOut always stays false here because this stub never times out a dial; DotRas sets
		/// it when a dial runs past the dialer's Timeout.
		/// </summary>
		public bool TimedOut { get; private set; }
		public bool Connected { get; private set; }
	}

	public class RasConnectionEventArgs : EventArgs {
		internal RasConnectionEventArgs(RasConnection connection) {
			Connection = connection;
		}

		public RasConnection Connection { get; private set; }
	}

	public class RasConnectionStatus {
		public string PhoneNumber { get; internal set; }
	}

	public class RasIPInfo {
		public IPAddress IPAddress { get; internal set; }
	}

	public class RasLinkStatistics {
		public TimeSpan ConnectionDuration { get; internal set; }
	}

	public class RasDialer : Component {
		public RasDialer(IContainer container) {
			container.Add(this);
		}

		public string EntryName { get; set; }
		public string PhoneBookPath { get; set; }
		public NetworkCredential Credentials { get; set; }
		public RasUpdateCredential AutoUpdateCredentials { get; set; }
		public int HangUpPollingInterval { get; set; }
		public ISynchronizeInvoke SynchronizingObject { get; set; }

		public event EventHandler<DialCompletedEventArgs> DialCompleted;

		/// <summary>
		/// Dials on a thread of its own; DialCompleted tells the result, and the watchers hear of the connection.
		/// </summary>
		public void DialAsync() {
			// DotRas's DialAsync returns the RasHandle of the dial; this stub returns nothing.
			string entryName = EntryName, phoneBookPath = PhoneBookPath;
			NetworkCredential credentials = Credentials;
			new Thread(() => {
				RasConnection connection = null;
				RasException error = null;
				try {
					connection = Dial(entryName, phoneBookPath, credentials);
				}
				catch (RasException exc) {
					error = exc;
				}
				RasConnectionWatcher.Raise(SynchronizingObject, () => {
					if (DialCompleted != null) {
						DialCompleted(this, new DialCompletedEventArgs(error));
					}
				});
				if (connection != null) {
					RasConnectionWatcher.RaiseAll(connection, true);
				}
			}) { IsBackground = true }.Start();
		}

		private RasConnection Dial(string entryName, string phoneBookPath, NetworkCredential credentials) {
			RasPhoneBook phoneBook = new RasPhoneBook();
			phoneBook.Open(phoneBookPath);
			RasEntry entry = phoneBook.Entries[entryName];
			if (entry == null) {
				throw new RasException(RasException.CannotFindPhoneBookEntry);
			}
			if (entry.Device == null) {
				throw new RasException(RasException.DeviceDoesNotExist);
			}
			IPAddress server;
			try {
				server = Dns.GetHostAddresses(entry.PhoneNumber)[0];
			}
			catch (SocketException) {
				throw new RasException(RasException.DnsNameNotResolvable);
			}
			if (credentials == null || credentials.UserName.Length == 0) {
				throw new RasException(RasException.AuthenticationFailure);
			}
			if (AutoUpdateCredentials == RasUpdateCredential.User) {
				entry.Credentials = credentials;
				entry.Update();
			}
			// The local address of the route to the server stands for the address the tunnel gets.
			using (Socket route = new Socket(server.AddressFamily, SocketType.Dgram, ProtocolType.Udp)) {
				route.Connect(server, 9);
				return RasConnection.Add(entryName, entry.PhoneNumber, ((IPEndPoint)route.LocalEndPoint).Address);
			}
		}
	}

	/// <summary>
	/// A connection of any process of the user: a line "entry, number, address, ticks of the dial",
	/// tab-separated, in the record, until a process hangs it up.
	/// </summary>
	public class RasConnection {
		private static readonly string recordPath = Path.Combine(
			Path.GetDirectoryName(RasPhoneBook.GetPhoneBookPath(RasPhoneBookType.User)), "rasconnections.txt");
		private static readonly object recordLock = new object();

		private string record;
		private string phoneNumber;
		private IPAddress address;
		private DateTime connectedAt;

		public string EntryName { get; private set; }

		internal static RasConnection Add(string entryName, string phoneNumber, IPAddress address) {
			RasConnection connection = Read(string.Join("\t", entryName, phoneNumber, address, DateTime.Now.Ticks));
			lock (recordLock) {
				List<string> records = Records();
				records.Add(connection.record);
				Directory.CreateDirectory(Path.GetDirectoryName(recordPath));
				File.WriteAllLines(recordPath, records);
			}
			return connection;
		}

		private static RasConnection Read(string record) {
			string[] fields = record.Split('\t');
			RasConnection connection = new RasConnection();
			connection.record = record;
			connection.EntryName = fields[0];
			connection.phoneNumber = fields[1];
			connection.address = IPAddress.Parse(fields[2]);
			connection.connectedAt = new DateTime(long.Parse(fields[3]));
			return connection;
		}

		private static List<string> Records() {
			return File.Exists(recordPath) ? new List<string>(File.ReadAllLines(recordPath)) : new List<string>();
		}

		public static ReadOnlyCollection<RasConnection> GetActiveConnections() {
			lock (recordLock) {
				return Records().ConvertAll(Read).AsReadOnly();
			}
		}

		public void HangUp() {
			bool removed;
			lock (recordLock) {
				List<string> records = Records();
				removed = records.Remove(record);
				if (removed) {
					File.WriteAllLines(recordPath, records);
				}
			}
			if (removed) {
				RasConnectionWatcher.RaiseAll(this, false);
			}
		}

		public RasConnectionStatus GetConnectionStatus() {
			return new RasConnectionStatus { PhoneNumber = phoneNumber };
		}

		public object GetProjectionInfo(RasProjectionType projectionType) {
			return new RasIPInfo { IPAddress = address };
		}

		public RasLinkStatistics GetLinkStatistics() {
			return new RasLinkStatistics { ConnectionDuration = DateTime.Now - connectedAt };
		}
	}

	/// <summary>
	/// Hears of every connection of this process; the stand-in does not narrow it by Handle.
	/// </summary>
	public class RasConnectionWatcher : Component, ISupportInitialize {
		private static readonly List<RasConnectionWatcher> watchers = new List<RasConnectionWatcher>();

		public RasConnectionWatcher(IContainer container) {
			container.Add(this);
			lock (watchers) {
				watchers.Add(this);
			}
		}

		public bool EnableRaisingEvents { get; set; }
		public RasHandle Handle { get; set; }
		public ISynchronizeInvoke SynchronizingObject { get; set; }

		public event EventHandler<RasConnectionEventArgs> Connected;
		public event EventHandler<RasConnectionEventArgs> Disconnected;

		public void BeginInit() {
		}

		public void EndInit() {
		}

		protected override void Dispose(bool disposing) {
			lock (watchers) {
				watchers.Remove(this);
			}
			base.Dispose(disposing);
		}

		internal static void RaiseAll(RasConnection connection, bool connected) {
			List<RasConnectionWatcher> listening;
			lock (watchers) {
				listening = watchers.FindAll(watcher => watcher.EnableRaisingEvents);
			}
			foreach (RasConnectionWatcher watcher in listening) {
				Raise(watcher.SynchronizingObject, () => {
					EventHandler<RasConnectionEventArgs> handler = connected ? watcher.Connected : watcher.Disconnected;
					if (handler != null) {
						handler(watcher, new RasConnectionEventArgs(connection));
					}
				});
			}
		}

		internal static void Raise(ISynchronizeInvoke target, Action action) {
			if (target != null && target.InvokeRequired) {
				target.BeginInvoke(action, null);
			}
			else {
				action();
			}
		}
	}
}
