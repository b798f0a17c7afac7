/*
 * Starts a Windows Forms dialer. An assembly resolver is hooked first so that referenced
 * assemblies load from embedded resources picked by OS version. StartApp then does one of two
 * things. With an "uninstall" argument it removes the app's phone book entry. Otherwise it makes
 * sure only one instance runs, using a named mutex and a broadcast window message, reads a
 * language from the registry and runs MainForm. CheckPrevious sets MessageId, which stays public.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using DotRas;
using CallaVan.Properties;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Runtime.InteropServices;

namespace CallaVan
{
    static class Program
    {
        //Constants required by the external methods.
        public const byte BSF_IGNORECURRENTTASK = 0x2;
        public const byte BSF_POSTMESSAGE = 0x10;
        public const byte BSM_APPLICATIONS = 0x8;

        /// <summary>
        /// Set by CheckPrevious from the same identifier as the mutex, so every process that
        /// registers that string gets the same message id.
        /// </summary>
        public static int MessageId;
        private static string m_uniqueIdentifier = string.Empty;
        /// <summary>
        /// Kept in a static field for the whole run, so the first instance keeps its hold on the
        /// named mutex.
        /// </summary>
        private static System.Threading.Mutex m_Mutex;

        /// <summary>
        /// Defines the window message we are sending so Windows knows how to handle it>
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "RegisterWindowMessageW",
CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true,
CallingConvention = CallingConvention.StdCall)]
        public static extern int RegisterWindowMessage(String pString);

        /// <summary>
        /// Sends the window message to Windows
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "BroadcastSystemMessageA",
            ExactSpelling = true, CharSet = CharSet.Unicode,
            SetLastError = true, CallingConvention = CallingConvention.StdCall
        )]
        public static extern int BroadcastSystemMessage(int dwFlags,
            ref int pdwRecipients, int uiMessage, int wParam, int lParam);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Attached before StartApp is called, so that loading the DotRas types StartApp uses
            // can already go through this handler.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args2) =>
            {
                string os = Program.GetOSVersion();
                AssemblyName assemblyName = new AssemblyName(args2.Name);
                // For a requested name "DotRas" on version 6.1 this looks for the embedded
                // resource "CallaVan.DotRas-WIN7.dll".
                string resourceName = "CallaVan." + assemblyName.Name + os + ".dll";

                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    // Returning null leaves the assembly unresolved, and normal load failure
                    // follows.
                    if (stream == null)
                        return null;

                    byte[] assemblyData = new byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);
                    return Assembly.Load(assemblyData);
                }
            };


            Program.StartApp(args);
        }

        private static void StartApp(string[] args)
        {
            // The uninstall path never reaches the single-instance check or the UI.
            if (args.Length > 0 && args[0] == "uninstall")
            {
                RasPhoneBook allUsersPhoneBook = new RasPhoneBook();
                // The true argument opens the all-users phone book.
                allUsersPhoneBook.Open(true);

                if (allUsersPhoneBook.Entries.Contains(MainForm.ConnectionName))
                {
                    // Any live connection is hung up before its entry is removed.
                    if (MainForm.isConnected)
                        MainForm.Connected.HangUp();

                    allUsersPhoneBook.Entries.Remove(MainForm.ConnectionName);
                }
                allUsersPhoneBook.Dispose();
                return;
            }


            // True means another instance already holds the mutex and has been signalled, so this
            // one stops.
            if (Program.CheckPrevious())
                return;

            RegistryKey appKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\BrideVia.exe");
            // A missing value defaults to "en". A value that is not a string becomes null through
            // "as".
            string lang = appKey == null ? null : appKey.GetValue("lang", "en") as string;
            if (appKey != null)
                appKey.Close();
            // Only "en" and "bg" are accepted. For example, "de" or null both become "en".
            if (lang == null || (!lang.Equals("en") && !lang.Equals("bg")))
            {
                lang = "en";
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(lang));
        }

        private static string GetOSVersion()
        {
            int osMajor = Environment.OSVersion.Version.Major;
            // 5.x and 6.0 map to "-XP" and 6.1 maps to "-WIN7". Anything else, such as 6.2 or
            // 10.0, maps to "-WIN8".
            switch (osMajor)
            {
                case 5: // WinXP
                    return "-XP";
                case 6:
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        case 0/*2008 0 - WinVista -> WinXP*/:
                            return "-XP";
                        case 1/*2008 R2 - Win 7*/:
                            return "-WIN7";
                        default: // all Win 8+ versions
                            return "-WIN8";
                    }
                default: // all Win 8+ versions
                    return "-WIN8";
            }
        }

        private static bool CheckPrevious()
        {
            m_uniqueIdentifier = CallaVan.Properties.Settings.Default.SingleInstance;
            // Named mutex that is not taken at creation. Ownership is decided by the WaitOne
            // below.
            m_Mutex = new System.Threading.Mutex(false, m_uniqueIdentifier);
            MessageId = Program.RegisterWindowMessage(m_uniqueIdentifier);
            // A 1 ms wait fails only when another process owns the mutex, which marks this as a
            // second instance.
            if (!m_Mutex.WaitOne(1, true))
            {
                // The message is posted (0x10) to applications only, and the current task is
                // skipped (0x2), so flags become 0x12.
                int recipients = Program.BSM_APPLICATIONS;
                int flags;
                flags = Program.BSF_IGNORECURRENTTASK;
                flags |= Program.BSF_POSTMESSAGE;

                Program.BroadcastSystemMessage(flags, ref recipients, MessageId, 0, 0);
                // No message loop is running yet. Returning true is what actually ends StartApp.
                Application.Exit();
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
