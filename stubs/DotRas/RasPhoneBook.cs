// Stand-in for Windows RAS behind the DotRas library: only the members that CallaVan calls, written
// from those calls. Entries are kept in a text file at GetPhoneBookPath, devices are a fixed list of
// VPN miniports, and a dial resolves the entry's server and lives, for every process of the user,
// until HangUp (see RasDialer.cs).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

namespace DotRas {
	public enum RasPhoneBookType { AllUsers, User }
	public enum RasVpnStrategy { Default, PptpOnly, L2tpOnly, SstpOnly, IkeV2Only }
	public enum RasDeviceType { Vpn }
	public enum RasPreSharedKey { Client }
	public enum RasFramingProtocol { Ppp }
	public enum RasEntryType { Vpn }

	/// <summary>
	/// A phonebook file: one section per entry, one "name=value" line per setting.
	/// </summary>
	public class RasPhoneBook : Component {
		private string path;

		public RasPhoneBook() {
			Entries = new RasEntryCollection(this);
		}

		public RasPhoneBook(IContainer container) : this() {
			container.Add(this);
		}

		public RasEntryCollection Entries { get; private set; }

		public ISynchronizeInvoke SynchronizingObject { get; set; }

		public static string GetPhoneBookPath(RasPhoneBookType phoneBookType) {
			Environment.SpecialFolder folder = phoneBookType == RasPhoneBookType.User ?
				Environment.SpecialFolder.ApplicationData : Environment.SpecialFolder.CommonApplicationData;
			return Path.Combine(Environment.GetFolderPath(folder), "Microsoft", "Network", "Connections", "Pbk", "rasphone.pbk");
		}

		public void Open(bool openUserPhoneBook) {
			Open(GetPhoneBookPath(openUserPhoneBook ? RasPhoneBookType.User : RasPhoneBookType.AllUsers));
		}

		/// <summary>
		/// This overload is internal in this stub, while DotRas makes Open(string) public.
		/// </summary>
		internal void Open(string phoneBookPath) {
			path = phoneBookPath;
			Entries.Clear();
			if (!File.Exists(path)) {
				return;
			}
			RasEntry entry = null;
			foreach (string line in File.ReadAllLines(path)) {
				if (line.StartsWith("[") && line.EndsWith("]")) {
					entry = new RasEntry(line.Substring(1, line.Length - 2));
					Entries.Load(entry);
				}
				else if (entry != null && line.Contains("=")) {
					int split = line.IndexOf('=');
					entry.Read(line.Substring(0, split), line.Substring(split + 1));
				}
			}
		}

		internal void Save() {
			StringBuilder text = new StringBuilder();
			foreach (RasEntry entry in Entries) {
				entry.Write(text);
			}
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text.ToString());
		}
	}

	public class RasEntryCollection : System.Collections.ObjectModel.KeyedCollection<string, RasEntry> {
		private readonly RasPhoneBook owner;

		internal RasEntryCollection(RasPhoneBook owner) : base(StringComparer.OrdinalIgnoreCase) {
			this.owner = owner;
		}

		protected override string GetKeyForItem(RasEntry item) {
			return item.Name;
		}

		/// <summary>
		/// Gives null, as RAS does, for a name the phonebook does not hold.
		/// </summary>
		public new RasEntry this[string name] {
			get { return Contains(name) ? base[name] : null; }
		}

		internal void Load(RasEntry entry) {
			entry.Owner = owner;
			base.InsertItem(Count, entry);
		}

		protected override void InsertItem(int index, RasEntry item) {
			Load(item);
			owner.Save();
		}

		protected override void RemoveItem(int index) {
			base.RemoveItem(index);
			owner.Save();
		}
	}

	public class RasEntryOptions {
		public bool DoNotNegotiateMultilink { get; set; }
		public bool ReconnectIfDropped { get; set; }
		public bool ShowDialingProgress { get; set; }
		public bool PromoteAlternates { get; set; }
		public bool RequireEap { get; set; }
		public bool RequireMSChap2 { get; set; }
		public bool RequireChap { get; set; }
		public bool RequirePap { get; set; }
		public bool RequireEncryptedPassword { get; set; }
		public bool RequireMSEncryptedPassword { get; set; }
		public bool RequireDataEncryption { get; set; }
		public bool RequireMachineCertificates { get; set; }
		public bool UsePreSharedKey { get; set; }
	}

	public class RasEntry {
		/// <summary>
		/// The constructor is internal in this stub, so callers build entries through
		/// CreateVpnEntry, while DotRas also lets them construct an entry by name.
		/// </summary>
		internal RasEntry(string name) {
			Name = name;
			Options = new RasEntryOptions();
		}

		public string Name { get; private set; }
		public string PhoneNumber { get; set; }
		public RasDevice Device { get; set; }
		public RasVpnStrategy VpnStrategy { get; set; }
		public RasFramingProtocol FramingProtocol { get; set; }
		public RasEntryType EntryType { get; set; }
		public int RedialCount { get; set; }
		public int RedialPause { get; set; }
		public int NetworkOutageTime { get; set; }
		public int CustomAuthKey { get; set; }
		public RasEntryOptions Options { get; private set; }

		internal RasPhoneBook Owner { get; set; }
		internal string PreSharedKey { get; set; }
		internal NetworkCredential Credentials { get; set; }

		public static RasEntry CreateVpnEntry(string name, string serverAddress, RasVpnStrategy strategy, RasDevice device) {
			RasEntry entry = new RasEntry(name);
			entry.PhoneNumber = serverAddress;
			entry.VpnStrategy = strategy;
			entry.Device = device;
			entry.EntryType = RasEntryType.Vpn;
			entry.FramingProtocol = RasFramingProtocol.Ppp;
			return entry;
		}

		public bool Update() {
			Owner.Save();
			return true;
		}

		public bool UpdateCredentials(RasPreSharedKey key, string value) {
			PreSharedKey = value;
			return Update();
		}

		public NetworkCredential GetCredentials() {
			return Credentials;
		}

		internal void Write(StringBuilder text) {
			List<string> options = new List<string>();
			foreach (PropertyInfo option in typeof(RasEntryOptions).GetProperties()) {
				if ((bool)option.GetValue(Options)) {
					options.Add(option.Name);
				}
			}
			text.Append("[" + Name + "]\n");
			text.Append("PhoneNumber=" + PhoneNumber + "\n");
			text.Append("Device=" + (Device == null ? "" : Device.Name) + "\n");
			text.Append("VpnStrategy=" + VpnStrategy + "\n");
			text.Append("FramingProtocol=" + FramingProtocol + "\n");
			text.Append("EntryType=" + EntryType + "\n");
			text.Append("RedialCount=" + RedialCount + "\n");
			text.Append("RedialPause=" + RedialPause + "\n");
			text.Append("NetworkOutageTime=" + NetworkOutageTime + "\n");
			text.Append("CustomAuthKey=" + CustomAuthKey + "\n");
			text.Append("Options=" + string.Join(",", options) + "\n");
			text.Append("PreSharedKey=" + PreSharedKey + "\n");
			if (Credentials != null) {
				text.Append("UserName=" + Credentials.UserName + "\n");
				text.Append("Password=" + Credentials.Password + "\n");
			}
			text.Append("\n");
		}

		internal void Read(string name, string value) {
			switch (name) {
				case "PhoneNumber": PhoneNumber = value; break;
				case "Device": Device = RasDevice.GetDeviceByName(value, RasDeviceType.Vpn, true); break;
				case "VpnStrategy": VpnStrategy = (RasVpnStrategy)Enum.Parse(typeof(RasVpnStrategy), value); break;
				case "FramingProtocol": FramingProtocol = (RasFramingProtocol)Enum.Parse(typeof(RasFramingProtocol), value); break;
				case "EntryType": EntryType = (RasEntryType)Enum.Parse(typeof(RasEntryType), value); break;
				case "RedialCount": RedialCount = int.Parse(value); break;
				case "RedialPause": RedialPause = int.Parse(value); break;
				case "NetworkOutageTime": NetworkOutageTime = int.Parse(value); break;
				case "CustomAuthKey": CustomAuthKey = int.Parse(value); break;
				case "PreSharedKey": PreSharedKey = value; break;
				case "UserName": Credentials = new NetworkCredential(value, ""); break;
				case "Password": Credentials.Password = value; break;
				case "Options":
					foreach (string option in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) {
						typeof(RasEntryOptions).GetProperty(option).SetValue(Options, true);
					}
					break;
			}
		}
	}

	public class RasDevice {
		private static readonly RasDevice[] devices = {
			new RasDevice("WAN Miniport (PPTP)"), new RasDevice("WAN Miniport (L2TP)"),
			new RasDevice("WAN Miniport (SSTP)"), new RasDevice("WAN Miniport (IKEv2)")
		};

		private RasDevice(string name) {
			Name = name;
		}

		public string Name { get; private set; }

		/// <summary>
		/// The first VPN device whose name is, or with exactMatchOnly false holds, the given name; else null.
		/// </summary>
		public static RasDevice GetDeviceByName(string name, RasDeviceType deviceType, bool exactMatchOnly) {
			foreach (RasDevice device in devices) {
				if (exactMatchOnly ? device.Name == name : device.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0) {
					return device;
				}
			}
			return null;
		}
	}
}
