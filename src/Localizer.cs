/*
 * Maps each StringId to a pair of texts, English at index 0 and Bulgarian at index 1. GetString
 * picks one of the pair from the calling thread's UI culture, so a thread whose culture differs
 * from the window's can get the other language.
 */
using System.Collections.Generic;
using System.Threading;

namespace CallaVan {
	/// <summary>
	/// Every member needs an entry in the strings table, or GetString throws for it.
	/// </summary>
	public enum StringId {
		ConnectTitle, LoginTitle, RegisterTitle, StatusTitle, WorkingTitle,
		WorkingCleanup, WorkingClosing, WorkingConnecting, WorkingDisconnecting,
		LabelExpires, LabelFreeTime, LabelTimeLeft,
		MsgFatalError, MsgLoginErrorBody, MsgLoginErrorTitle, MsgRegPasswords, MsgRegTerms, MsgRegTitle,
		ttConnected, ttDisconnect, ttTitle
	}

	/// <summary>
	/// The program's texts in English and Bulgarian, chosen by the current UI culture.
	/// </summary>
	public static class Localizer {
		/// <summary>
		/// Each array must hold exactly two texts in the order English, Bulgarian. Placeholders
		/// such as {0} are left for the caller to fill; in ttConnected the first argument is the
		/// address and the second is what the program is connected to, which is why the text names
		/// {1} before {0}.
		/// </summary>
		private static readonly Dictionary<StringId, string[]> strings = new Dictionary<StringId, string[]> {
			{ StringId.ConnectTitle, new[] { "Connect", "Свързване" } },
			{ StringId.LoginTitle, new[] { "Log in", "Вход" } },
			{ StringId.RegisterTitle, new[] { "Register", "Регистрация" } },
			{ StringId.StatusTitle, new[] { "Connected", "Свързан" } },
			{ StringId.WorkingTitle, new[] { "Please wait", "Моля, изчакайте" } },
			{ StringId.WorkingCleanup, new[] { "Dropping the previous connection...", "Прекратяване на предишната връзка..." } },
			{ StringId.WorkingClosing, new[] { "Disconnecting before exit...", "Прекъсване на връзката преди изход..." } },
			{ StringId.WorkingConnecting, new[] { "Connecting...", "Свързване..." } },
			{ StringId.WorkingDisconnecting, new[] { "Disconnecting...", "Прекъсване на връзката..." } },
			{ StringId.LabelExpires, new[] { "Expires", "Изтича" } },
			{ StringId.LabelFreeTime, new[] { "{0} (free)", "{0} (безплатно)" } },
			{ StringId.LabelTimeLeft, new[] { "Time left", "Оставащо време" } },
			{ StringId.MsgFatalError, new[] { "Could not connect.\nError #{0}: {1}", "Неуспешно свързване.\nГрешка #{0}: {1}" } },
			{ StringId.MsgLoginErrorBody, new[] { "The server could not be reached:\n{0}", "Сървърът не може да бъде достигнат:\n{0}" } },
			{ StringId.MsgLoginErrorTitle, new[] { "Connection to the server", "Връзка със сървъра" } },
			{ StringId.MsgRegPasswords, new[] { "The passwords are not the same.", "Паролите не съвпадат." } },
			{ StringId.MsgRegTerms, new[] { "Please accept the terms of use.", "Моля, приемете условията за ползване." } },
			{ StringId.MsgRegTitle, new[] { "Registration", "Регистрация" } },
			{ StringId.ttConnected, new[] { "Connected to {1}.\nYour address: {0}", "Свързан с {1}.\nВашият адрес: {0}" } },
			{ StringId.ttDisconnect, new[] { "Disconnected.", "Връзката е прекъсната." } },
			{ StringId.ttTitle, new[] { "CallaVan", "CallaVan" } }
		};

		public static string GetString(StringId id) {
			// Any language but "bg" gives English: "de" selects index 0, "bg" selects index 1.
			return strings[id][Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "bg" ? 1 : 0];
		}
	}
}
