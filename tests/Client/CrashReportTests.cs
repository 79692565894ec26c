using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixvilix.Construction.Activation.ActClient;
using Xunit;

namespace Ixvilix.Construction.Tests.Client
{
    /// <summary>P11: the program's handler for an unhandled exception.</summary>
    public class CrashReportTests
    {
        [Fact]
        public void UnhandledExceptionIsShownAndLogged()
        {
            string text = "crash " + Guid.NewGuid();
            MethodInfo handler = typeof(AppSettingsClient).Assembly.GetType("Ixvilix.Construction.Activation.ActClient.Program")
                .GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static);
            using (Form window = new Form())
            using (ModalAnswer answers = new ModalAnswer(DialogResult.OK))
            {
                window.Show();
                handler.Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException(text)) });
                // Application.Exit closed the windows and posted a quit, which is taken here so that it doesn't end
                // the next test's modal loop.
                Application.DoEvents();
                Assert.StartsWith(text, answers.Messages.Single().Text);
                Assert.False(window.Visible);
            }
            Assert.Equal(1, ClientProfile.EventLogCount(text));
        }
    }
}
