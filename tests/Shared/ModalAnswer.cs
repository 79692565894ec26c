using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Ixvilix.Construction.Tests
{
    /// <summary>
    /// Answers the modal windows that the code under test opens on this thread, in turn, from a Windows Forms timer
    /// (it ticks inside their modal loops). Each answer is one of:
    /// a DialogResult for a message box (the button of that name is pressed; a box without it is closed and its
    /// Answered is false); a string for a file dialog (the name is typed and its Open/Save button pressed);
    /// an Action&lt;Form&gt; for any other modal form (run on it once, posted to its own loop; see Thrown).
    /// When the answers run out, a message box or dialog is closed with Cancel. Every message box is recorded.
    /// Usage: using (var answers = new ModalAnswer(DialogResult.Yes)) { code(); } then read answers.Messages.
    /// Under Mono, MessageBox and the file dialogs are managed forms whose parts are read by reflection.
    /// </summary>
    public sealed class ModalAnswer : IDisposable
    {
        public sealed class Message
        {
            public string Text;
            public MessageBoxButtons Buttons;
            public string Icon;
            public bool Answered;
        }

        private const BindingFlags Fields = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Queue<object> answers;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public List<Message> Messages { get; private set; }

        /// <summary>What an Action&lt;Form&gt; answer threw (its form is then closed with Cancel), or null.</summary>
        public Exception Thrown { get; private set; }

        public ModalAnswer(params object[] answers)
        {
            this.answers = new Queue<object>(answers);
            Messages = new List<Message>();
            timer.Tick += delegate { Answer(); };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        private void Answer()
        {
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                if (!form.Modal || !form.Visible || !seen.Add(form))
                {
                    continue;
                }
                object answer = answers.Count > 0 ? answers.Dequeue() : null;
                FieldInfo owner = form.GetType().GetField("owner", Fields);
                if (form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    AnswerMessage(form, answer as DialogResult?);
                }
                else if (owner != null && owner.GetValue(form) is FileDialog && answer is string)
                {
                    FileDialog dialog = (FileDialog)owner.GetValue(form);
                    ((Control)typeof(FileDialog).GetField("fileNameComboBox", Fields).GetValue(dialog)).Text = (string)answer;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", Fields).GetValue(dialog)).PerformClick();
                }
                else if (answer is Action<Form>)
                {
                    Action<Form> action = (Action<Form>)answer;
                    form.BeginInvoke((MethodInvoker)delegate
                    {
                        try
                        {
                            action(form);
                        }
                        catch (Exception e)
                        {
                            Thrown = e;
                            form.DialogResult = DialogResult.Cancel;
                        }
                    });
                }
                else
                {
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void AnswerMessage(Form form, DialogResult? answer)
        {
            Message message = new Message
            {
                Text = (string)form.GetType().GetField("msgbox_text", Fields).GetValue(form),
                Buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", Fields).GetValue(form),
                Icon = Convert.ToString(form.GetType().GetField("alert_type", Fields).GetValue(form)),
            };
            Messages.Add(message);
            foreach (Control control in form.Controls)
            {
                if (answer.HasValue && control is Button && control.Text == answer.Value.ToString())
                {
                    message.Answered = true;
                    ((Button)control).PerformClick();
                    return;
                }
            }
            form.DialogResult = DialogResult.Cancel;
        }
    }
}
