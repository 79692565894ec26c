using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixvilix.Construction.Activation.ActClient;
using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Tests.Shared;

namespace Ixvilix.Construction.Tests.Client
{
    /// <summary>
    /// The program's profile (AppSettingsClient) in a fresh temp folder, loaded with its defaults: Mono takes
    /// ApplicationData from XDG_CONFIG_HOME, which points at the folder while this lives; the export folder is
    /// Folder["export"]. Dispose restores XDG_CONFIG_HOME and deletes the folder. Also the small reaches the client
    /// tests share (designer fields, a dead port, the event log).
    /// </summary>
    public sealed class ClientProfile : IDisposable
    {
        private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

        public ClientProfile()
        {
            // As Program.Main does under Mono: no Windows Forms SynchronizationContext on the thread of the WCF calls.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext) SynchronizationContext.SetSynchronizationContext(null);
            Folder = new TempFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Folder.Path);
            AppSettingsClient.LoadProFile();
            AppSettingsClient.ProFile.Apps.ExportFilePath = Folder["export"];
        }

        public TempFolder Folder { get; private set; }

        /// <summary>A site URI on 127.0.0.1 at a port where nothing listens.</summary>
        public static string DeadUri()
        {
            return "http://127.0.0.1:" + LocalServer.FreePort() + "/ActivationService1.asmx";
        }

        /// <summary>A control (or other field) of a form by its designer name.</summary>
        public static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>The entries in the event log (MONO_EVENTLOG_TYPE=local) that the entry assembly wrote containing text.</summary>
        public static int EventLogCount(string text)
        {
            string source = SelriniaAssemblyInfo.EntryAssembly.ProductName;
            if (!EventLog.Exists("Application")) return 0;
            return new EventLog("Application").Entries.Cast<EventLogEntry>().Count(e => e.Source == source && e.Message.Contains(text));
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Folder.Dispose();
        }
    }
}
