using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FezTerm;
using Xunit;

namespace FezTermTests
{
    /// <summary>
    /// The real MainForm, run on its own UI thread under Xvfb, with a LYNC_CONTACTS file that the
    /// test writes. Private controls are reached by reflection and used on the UI thread.
    /// </summary>
    public sealed class FezTermWindow : IDisposable
    {
        public const string Self = "sip:you@example.com\t3500\tAvailable\t+1 555 0100";
        public MainForm Form;
        public readonly string ContactsPath = Path.GetTempFileName();
        public readonly Thread Ui;
        private static FezTermWindow last;

        public FezTermWindow(params string[] contactLines)
        {
            // A window left by an earlier test (one that opened too late, say) is closed first:
            // a second UI thread on the X connection can deadlock both.
            Assert.True(last == null || last.Closed(), "an earlier test's window thread still runs");
            last = this;
            File.WriteAllLines(ContactsPath, contactLines.Length > 0 ? contactLines : new[] { Self });
            Environment.SetEnvironmentVariable("LYNC_CONTACTS", ContactsPath);
            var shown = new ManualResetEvent(false);
            Exception failure = null;
            Ui = new Thread(() =>
            {
                try
                {
                    Form = new MainForm();
                    Form.Shown += (s, e) => shown.Set();
                    Application.Run(Form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    shown.Set();
                }
            });
            Ui.SetApartmentState(ApartmentState.STA);
            Ui.Start();
            // The first window of a run loads Windows Forms and its fonts, which a cold machine can
            // take long over.
            Assert.True(shown.WaitOne(120000) && failure == null, "the window did not open: " + failure);
        }

        /// <summary>
        /// Assigns colleagues to contact2, contact3, … as FezTerm.exe.config would.
        /// </summary>
        public static void AssignContacts(params string[] addresses)
        {
            for (int i = 2; i <= 25; i++)
                Settings["contact" + i] = i - 2 < addresses.Length ? addresses[i - 2] : "";
        }

        /// <summary>
        /// FezTerm's Settings.Default.
        /// </summary>
        public static System.Configuration.ApplicationSettingsBase Settings
        {
            get
            {
                var settings = typeof(MainForm).Assembly.GetType("FezTerm.Properties.Settings");
                return (System.Configuration.ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null);
            }
        }

        public T On<T>(Func<T> f)
        {
            return On(Form, f);
        }

        public void On(Action a)
        {
            On<object>(Form, () => { a(); return null; });
        }

        /// <summary>
        /// Runs f on the control's UI thread; a frozen thread fails the test instead of hanging it.
        /// </summary>
        public static T On<T>(Control control, Func<T> f)
        {
            var call = control.BeginInvoke(f);
            if (!call.AsyncWaitHandle.WaitOne(30000)) throw new TimeoutException("the window's UI thread froze");
            return (T)control.EndInvoke(call);
        }

        public T Get<T>(string field)
        {
            return Get<T>(Form, field);
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public string Log
        {
            get { return On(() => Get<RichTextBox>("richTextBox1").Text); }
        }

        public string Status
        {
            get { return On(() => Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text); }
        }

        public void WaitFor(Func<bool> condition, string what)
        {
            for (int i = 0; i < 150 && !condition(); i++) Thread.Sleep(100);
            Assert.True(condition(), what + "; the log:\n" + Log);
        }

        public void WaitForLog(string text)
        {
            WaitFor(() => Log.Contains(text), "no '" + text + "' in the log");
        }

        public void Connect(string port)
        {
            On(() =>
            {
                Get<ComboBox>("comboBox1").SelectedItem = port;
                Get<Button>("btnConnect").PerformClick();
            });
        }

        /// <summary>
        /// Types the text into the command box, then presses Enter.
        /// </summary>
        public void Type(string text)
        {
            On(() =>
            {
                var tbCmd = Get<TextBox>("tbCmd");
                tbCmd.Text = text;
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(tbCmd, new object[] { new KeyPressEventArgs('\r') });
            });
        }

        /// <summary>
        /// Clicks a menu item; a dialog it opens is left open.
        /// </summary>
        public void Click(string menuItem)
        {
            Form.BeginInvoke(new Action(() => Get<ToolStripMenuItem>(menuItem).PerformClick()));
        }

        public static T OpenForm<T>() where T : Form
        {
            for (int i = 0; i < 150; i++)
            {
                var form = Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault();
                if (form != null && form.IsHandleCreated && form.Visible) return form;
                Thread.Sleep(100);
            }
            throw new TimeoutException("no " + typeof(T).Name + " opened");
        }

        /// <summary>
        /// Presses a button of a dialog, on the dialog's own thread.
        /// </summary>
        public static void Press(Form dialog, string button)
        {
            On<object>(dialog, () => { Get<Button>(dialog, button).PerformClick(); return null; });
            for (int i = 0; i < 100 && dialog.Visible; i++) Thread.Sleep(100);
        }

        /// <summary>
        /// Closes the window and waits for its UI thread to end.
        /// </summary>
        private bool Closed()
        {
            if (Ui.IsAlive && Form != null && Form.IsHandleCreated) Form.BeginInvoke(new Action(() => Form.Close()));
            return Ui.Join(10000);
        }

        public void Dispose()
        {
            Closed();
            AssignContacts();
            File.Delete(ContactsPath);
        }
    }
}
