/*
 * Drives FezTerm's MainForm end to end through FezTermWindow, whose controls are reached by
 * reflection and used on its UI thread. The Lync state is the contacts file the test writes and
 * rewrites. The serial link is either Pty.WithBoard, where the board program answers, or
 * Pty.PlayedByTest, where the test receives each code and sends the replies itself. Rewriting a
 * line of the file is enough to change presence: the Lync poll notices within about a second and
 * raises the change that FezTerm turns into a code for the board. Contacts set with AssignContacts
 * are reset when the window is disposed.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FezTerm;
using Xunit;

namespace FezTermTests
{
    /// <summary>
    /// FezTerm's jobs, through its own controls, with the board program behind a pty (or, where
    /// the board must say what this board program never says, the test playing the board).
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// Rewrites only the signed-in user's first line, with four fields, so any note published
        /// earlier is dropped. The poll then sees a changed line and raises
        /// ContactInformationChanged; writing the same text as before raises nothing.
        /// </summary>
        private static void SetSelf(FezTermWindow w, string availability, string activity)
        {
            var lines = File.ReadAllLines(w.ContactsPath);
            lines[0] = "sip:you@example.com\t" + availability + "\t" + activity + "\t+1 555 0100";
            File.WriteAllLines(w.ContactsPath, lines);
        }

        [Fact]
        public void StartFillsThePortListDisconnected()
        {
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow())
            {
                var combo = w.Get<ComboBox>("comboBox1");
                // The list is filled from SerialPort.GetPortNames at start, so a pty made before
                // the window is in it, and the last entry is selected.
                Assert.Equal(SerialPort.GetPortNames().Length, w.On(() => combo.Items.Count));
                Assert.Contains(pty.Link, w.On(() => combo.Items.Cast<string>()));
                Assert.Equal(w.On(() => combo.Items.Count) - 1, w.On(() => combo.SelectedIndex));
                Assert.Equal("Disconnected", w.Status);
            }
        }

        [Fact]
        public void RefreshListsANewPort()
        {
            // The window opens before the pty exists, so its port is only listed after Refresh
            // reads the port names again.
            using (var w = new FezTermWindow())
            using (var pty = Pty.WithBoard())
            {
                var combo = w.Get<ComboBox>("comboBox1");
                Assert.DoesNotContain(pty.Link, w.On(() => combo.Items.Cast<string>()));
                w.On(() => w.Get<Button>("btnRefreshPorts").PerformClick());
                Assert.Contains(pty.Link, w.On(() => combo.Items.Cast<string>()));
            }
        }

        [Fact]
        public void ConnectSendsEveryonesCodes()
        {
            // Argument k becomes contact k + 2. So alice is contact2, erin is contact6, the five
            // blanks are contact7 to contact11 and frank is contact12; these are the numbers the
            // subscription lines name.
            FezTermWindow.AssignContacts("alice@example.com", "bob@example.com", "carol@example.com", "dave@example.com",
                "erin@example.com", "", "", "", "", "", "frank@example.com");
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow(FezTermWindow.Self,
                "sip:alice@example.com\t3500\tAvailable\t+1 555 0101",
                "sip:bob@example.com\t6500\tIn a meeting\t+1 555 0102",
                "sip:carol@example.com\t9500\tDo not disturb\t+1 555 0103",
                "sip:dave@example.com\t18500\tOffline\t+1 555 0104",
                "sip:erin@example.com\t15500\tAway\t+1 555 0105",
                "sip:frank@example.com\t15500\tAway\t+1 555 0106"))
            {
                w.Connect(pty.Link);
                w.WaitForLog("Availability Subscrition Added");
                // Carriage returns are removed so the check holds whatever line ending the box
                // keeps. The log opens with Connected., then the user's URI, then the activity.
                Assert.StartsWith("Connected.\nsip:you@example.com\nAvailable\n", w.Log.Replace("\r", ""));
                Assert.Contains("Contact 6 Subscrition Added", w.Log);
                Assert.Contains("Contact 12 Subscrition Added", w.Log);
                Assert.Equal("Connected", w.Status);
                // LED 1 follows the signed-in user, and LEDs 2 to 5 follow contact2 to contact5,
                // each with the code for that contact's line in the file.
                w.WaitForLog("Set LED 1 to Available (Green)");
                w.WaitForLog("Set LED 2 to Available (Green)");
                w.WaitForLog("Set LED 3 to Busy (Red)");
                w.WaitForLog("Set LED 4 to DND (Dark Red)");
                w.WaitForLog("Set LED 5 to NA (White)");
                Assert.Equal("Disconnect", w.On(() => w.Get<Button>("btnConnect").Text));
            }
        }

        [Fact]
        public void ConnectWithNoPortSelectedStaysDisconnected()
        {
            using (var w = new FezTermWindow())
            {
                var log = w.Log;
                w.On(() =>
                {
                    // With SelectedIndex at -1 no port is chosen, and Connect must then do
                    // nothing: no log line, no client, and connected still false.
                    w.Get<ComboBox>("comboBox1").SelectedIndex = -1;
                    w.Get<Button>("btnConnect").PerformClick();
                });
                Assert.Equal(log, w.Log);
                Assert.Equal("Disconnected", w.Status);
                Assert.False(w.Get<bool>("connected"));
                Assert.Null(w.Get<FezTermClient>("client"));
            }
        }

        [Fact]
        public void ConnectWithoutLyncLogsTheErrorAndDisconnects()
        {
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow())
            {
                // LyncClient.GetClient checks LYNC_CONTACTS on every call, even when a client
                // already exists. Clearing the variable after the window opened therefore makes
                // the connect-time call throw.
                Environment.SetEnvironmentVariable("LYNC_CONTACTS", null);
                w.Connect(pty.Link);
                w.WaitForLog("No Lync client is running");
                Assert.Equal("Disconnected", w.Status);
                Assert.Null(w.Get<FezTermClient>("client"));
            }
        }

        [Fact]
        public void TypedCommands()
        {
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow())
            {
                w.Connect(pty.Link);
                // Waiting for LED 1 lets the connect-time exchange finish before anything is
                // typed.
                w.WaitForLog("Set LED 1 to Available (Green)");
                // Leading and trailing spaces are trimmed: the log shows > ver and the box is
                // emptied.
                w.Type("  ver ");
                w.WaitForLog("> ver\n");
                w.WaitForLog("FEZ_Mini_Lync_Christmas_Lights, Version=1.0.0.0");
                Assert.Equal("", w.On(() => w.Get<TextBox>("tbCmd").Text));

                var tbCmd = w.Get<TextBox>("tbCmd");
                // OnKeyDown with Up brings back the last command in its trimmed form.
                w.On(() => typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(tbCmd, new object[] { new KeyEventArgs(Keys.Up) }));
                Assert.Equal("ver", w.On(() => tbCmd.Text));

                var log = w.Log;
                // A command of spaces only sends nothing. The half-second pause gives any stray
                // reply time to reach the log.
                w.Type("   ");
                System.Threading.Thread.Sleep(500);
                Assert.Equal(log, w.Log);

                // The log is empty with no wait, so clearing happens within the key press itself.
                // CLEAR shows the words match in any case.
                w.Type("cls");
                Assert.Equal("", w.Log);
                w.Type("ping");
                w.WaitForLog("reply from FezTermHost.");
                w.Type("CLEAR");
                Assert.Equal("", w.Log);
            }
        }

        [Fact]
        public void PresenceChangesSendTheirCodes()
        {
            // alice is contact2 and bob is contact6; the three blanks leave contact3 to contact5
            // unassigned.
            FezTermWindow.AssignContacts("alice@example.com", "", "", "", "bob@example.com");
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow(FezTermWindow.Self,
                "sip:alice@example.com\t3500\tAvailable\t+1 555 0101",
                "sip:bob@example.com\t3500\tAvailable\t+1 555 0102"))
            {
                w.Connect(pty.Link);
                w.WaitForLog("Set LED 2 to Available (Green)");

                SetSelf(w, "6500", "In a call");
                w.WaitForLog("Set LED 1 to Busy (Red)");

                // The array is kept and edited one line at a time, so each write changes a single
                // contact and the poll raises one change.
                var lines = File.ReadAllLines(w.ContactsPath);
                lines[1] = "sip:alice@example.com\t15500\tBe right back\t+1 555 0101";
                File.WriteAllLines(w.ContactsPath, lines);
                w.WaitForLog("Set LED 2 to Away (Yellow)");

                lines[2] = "sip:bob@example.com\t9500\tDo not disturb\t+1 555 0102";
                File.WriteAllLines(w.ContactsPath, lines);
                // The test expects contact6's code to reach the board as plain busy, with no LED
                // number, so the board reports it as unknown.
                w.WaitForLog("Contact 6 Event");
                w.WaitForLog("'busy' is an unknown command sent to the Fez");
            }
        }

        [Fact]
        public void ByeFromTheBoardDisconnects()
        {
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow())
            {
                w.Connect(pty.Link);
                w.WaitForLog("Set LED 1 to Available (Green)");
                // exit makes the board reply bye and end. FezTerm must then drop its client and
                // show Disconnected, which WaitFor polls for up to 15 seconds.
                w.Type("exit");
                w.WaitForLog("bye");
                w.WaitFor(() => w.Status == "Disconnected", "not disconnected");
                Assert.Null(w.Get<FezTermClient>("client"));
            }
        }

        [Fact]
        public void PushEventActsOnTheAvailability()
        {
            // Console.Out is saved here and swapped only around the Away step, where the call is
            // written to it.
            var saved = Console.Out;
            var output = new StringWriter();
            using (var board = Pty.PlayedByTest())
            using (var w = new FezTermWindow())
            {
                w.Connect(board.Link);
                // On connect, the signed-in user's code goes out first. Each Receive returns one
                // code as the board would read it.
                Assert.Equal("1available", board.Receive());

                // Available: publishes Busy and the note, sends the activity, shows the notice on
                // the window's own UI thread.
                board.Send("pushevent");
                // With the user available, the reply to pushevent is the activity text itself.
                Assert.Equal("Available", board.Receive());
                var notice = FezTermWindow.OpenForm<PushedButton>();
                // InvokeRequired, checked from the main window's UI thread, is false only if the
                // notice was created on that same thread.
                Assert.False(w.On(() => notice.InvokeRequired), "the notice runs on another UI thread");
                // While it is open, the published change and the user's own next one are logged
                // and sent.
                Assert.Equal("1busy", board.Receive());
                // Publish wrote the number of ContactAvailability.Busy, its enum name as the
                // activity and the note as a fifth field, leaving the URI and the phone as they
                // were.
                Assert.Equal("sip:you@example.com\t6500\tBusy\t+1 555 0100\tTalking to someone in my office",
                    File.ReadAllLines(w.ContactsPath)[0]);
                // The user's own change alters the activity and drops the note. A second event
                // therefore sends 1busy again and logs the old status with the new activity.
                SetSelf(w, "6500", "In a call");
                Assert.Equal("1busy", board.Receive());
                w.WaitForLog("Old Status: Busy\nIn a call\n");
                // The notice stays open through both changes, so it does not hold up their
                // handling.
                Assert.True(w.On(() => notice.Visible));
                FezTermWindow.Press(notice, "okButton");

                // Busy: only the notice.
                board.Send("pushevent");
                // While the user is busy nothing reaches the board: the next code received is
                // 1away, from the SetSelf that follows.
                FezTermWindow.Press(FezTermWindow.OpenForm<PushedButton>(), "okButton");

                // Away: calls the user's work number, then sends call and away.
                SetSelf(w, "15500", "Away");
                Assert.Equal("1away", board.Receive());
                Console.SetOut(output);
                try
                {
                    // For an away user, the call to the number in the user's line goes to
                    // Console.Out, and the two codes follow in this order.
                    board.Send("pushevent");
                    Assert.Equal("call", board.Receive());
                    Assert.Equal("away", board.Receive());
                }
                finally
                {
                    Console.SetOut(saved);
                }
                Assert.Equal("Calling +1 555 0100", output.ToString().Trim());
            }
        }

        [Fact]
        public void ReplyFailuresAndAVanishedPortAreLogged()
        {
            using (var board = Pty.PlayedByTest())
            using (var w = new FezTermWindow())
            {
                w.Connect(board.Link);
                Assert.Equal("1available", board.Receive());

                // With no Lync client, the error is logged and the reply still handled.
                Environment.SetEnvironmentVariable("LYNC_CONTACTS", null);
                // A reply alone makes FezTerm reach for Lync again, and GetClient throws because
                // it checks the variable again.
                board.Send("first reply");
                w.WaitForLog("No Lync client is running");
                w.WaitForLog("first reply");
                // Restoring the same path lets GetClient return its existing client, so the second
                // reply goes through with no error.
                Environment.SetEnvironmentVariable("LYNC_CONTACTS", w.ContactsPath);
                board.Send("second reply");
                w.WaitForLog("second reply");

                // Disposing the test's end closes the pty under FezTerm. The closed port is
                // logged, yet the status stays Connected.
                board.Dispose();
                w.WaitForLog("The port " + board.Link + " has closed.");
                Assert.Equal("Connected", w.Status);
            }
        }

        [Fact]
        public void DisconnectSendsOffAndClosesThePort()
        {
            using (var board = Pty.PlayedByTest())
            using (var w = new FezTermWindow())
            {
                w.Connect(board.Link);
                Assert.Equal("1available", board.Receive());
                // The client is kept so that, after the click, the test can check that its port
                // was closed.
                var client = w.Get<FezTermClient>("client");
                w.On(() => w.Get<Button>("btnConnect").PerformClick());
                // off is the last code the board receives before the port closes.
                Assert.Equal("off", board.Receive());
                Assert.False(client.IsOpen);
                Assert.Equal("Disconnected", w.Status);
                Assert.Equal("Connect", w.On(() => w.Get<Button>("btnConnect").Text));

                // The user's next change, seen by Lync once it has passed FezTerm's handlers, is no
                // longer acted on.
                var seen = new System.Threading.ManualResetEvent(false);
                // GetClient returns the same client while LYNC_CONTACTS names the same file, so
                // this is the very Contact FezTerm listens on. This handler was added after
                // FezTerm's, so it runs after them.
                Microsoft.Lync.Model.LyncClient.GetClient().Self.Contact.ContactInformationChanged += (s, e) => seen.Set();
                SetSelf(w, "6500", "In a call");
                Assert.True(seen.WaitOne(10000), "Lync saw no change");
                // The change went through Lync, yet no Self Event line reached the log.
                Assert.DoesNotContain("Self Event", w.Log);
            }
        }

        [Fact]
        public void LogMenuClearsAndCopies()
        {
            using (var w = new FezTermWindow())
            {
                // The clipboard is first set to before, so a copy that does nothing still leaves a
                // known value.
                w.On(() => Clipboard.SetText("before"));
                w.On(() => w.Get<ToolStripMenuItem>("copyToClipboardToolStripMenuItem").PerformClick());
                Assert.Equal(w.Log, w.On(() => Clipboard.GetText()));
                // The log is not empty at start: it begins with Disconnected.
                Assert.StartsWith("Disconnected", w.Log);

                w.On(() => w.Get<ToolStripMenuItem>("clearToolStripMenuItem").PerformClick());
                Assert.Equal("", w.Log);
                w.On(() => Clipboard.SetText("before"));
                // Copying an empty log leaves the clipboard as it was.
                w.On(() => w.Get<ToolStripMenuItem>("copyToClipboardToolStripMenuItem").PerformClick());
                Assert.Equal("before", w.On(() => Clipboard.GetText()));
            }
        }

        [Fact]
        public void LedAssignmentsSendCodesToTheBoard()
        {
            FezTermWindow.AssignContacts("alice@example.com");
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow(FezTermWindow.Self, "sip:alice@example.com\t3500\tAvailable\t+1 555 0101"))
            {
                w.Connect(pty.Link);
                w.WaitForLog("Set LED 2 to Available (Green)");
                // Click posts the menu click without waiting, so a dialog it opens does not block
                // the test. OpenForm then waits for that dialog.
                w.Click("buttonsToolStripMenuItem");
                var buttons = FezTermWindow.OpenForm<ButtonsForm>();
                // Each LED's radio button names the address assigned to it; alice is contact2 and
                // so LED 2.
                Assert.Equal("LED 2: alice@example.com", w.On(() => FezTermWindow.Get<RadioButton>(buttons, "rbLed2").Text));
                w.On(() =>
                {
                    // The button acts on the checked LED, here LED 3 with DND.
                    FezTermWindow.Get<RadioButton>(buttons, "rbLed3").Checked = true;
                    FezTermWindow.Get<Button>(buttons, "btnDnd").PerformClick();
                });
                w.WaitForLog("Set LED 3 to DND (Dark Red)");
                w.On(() => FezTermWindow.Get<Button>(buttons, "btnAllOff").PerformClick());
                w.WaitForLog("Turned String of Lights Off");
            }
        }

        /// <summary>
        /// Opens one of the Options dialogs with its button, picks in it on the UI thread, then
        /// closes it with its own okButton or cancelButton.
        /// </summary>
        private static void InDialog(FezTermWindow w, OptionsForm options, string button, string dialog, Action<CommonDialog> pick, string close)
        {
            // CommonDialog keeps its window in a private form field, whose Visible shows when the
            // dialog is up.
            var d = FezTermWindow.Get<CommonDialog>(options, dialog);
            var form = (Form)typeof(CommonDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d);
            // The button is clicked with BeginInvoke because showing the dialog blocks until it
            // closes, so a waiting On would never return.
            options.BeginInvoke(new Action(() => FezTermWindow.Get<Button>(options, button).PerformClick()));
            w.WaitFor(() => w.On(() => form.Visible), "the " + dialog + " did not open");
            w.On(() => pick(d));
            // The dialog is closed by its own button, so OK or Cancel goes through the dialog's
            // own handling.
            w.On(() => FezTermWindow.Get<Button>(d, close).PerformClick());
            w.WaitFor(() => !w.On(() => form.Visible), "the " + dialog + " did not close");
        }

        /// <summary>
        /// Clicks the colour dialog's swatch of that colour.
        /// </summary>
        private static Action<CommonDialog> Swatch(Color color)
        {
            return d =>
            {
                // The colour dialog holds its swatches in the smallColorControl array of
                // baseColorControl. The first swatch whose internalcolor equals the colour is
                // clicked through OnClick, and First throws if none matches.
                var swatches = FezTermWindow.Get<Control[]>(FezTermWindow.Get<Control>(d, "baseColorControl"), "smallColorControl");
                var swatch = swatches.First(c => FezTermWindow.Get<Color>(c, "internalcolor") == color);
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(swatch, new object[] { EventArgs.Empty });
            };
        }

        [Fact]
        public void OptionsChangeTheOutputColoursAndFont()
        {
            // Fresh settings, as on a new machine: no user.config where Mono's settings provider keeps
            // it (known once it has read it), so white, black and a regular font from the defaults.
            FezTermWindow.Settings.Reload();
            Assert.NotNull(FezTermWindow.Settings["BackColor"]);
            var provider = Type.GetType("System.Configuration.CustomizableFileSettingsProvider, System");
            File.Delete((string)provider.GetProperty("UserLocalFullPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            FezTermWindow.Settings.Reload();
            using (var w = new FezTermWindow())
            {
                var box = w.Get<RichTextBox>("richTextBox1");
                Action<CommonDialog> bold = d =>
                {
                    var styles = FezTermWindow.Get<ListBox>(d, "fontstyleListBox");
                    styles.SelectedIndex = styles.Items.IndexOf("Bold");
                };

                // Red taken in the colour dialog, then Options' Cancel: nothing changes.
                w.Click("optionsToolStripMenuItem");
                var options = FezTermWindow.OpenForm<OptionsForm>();
                InDialog(w, options, "btnBackColor", "backColorDialog", Swatch(Color.Red), "okButton");
                FezTermWindow.Press(options, "btnCancel");
                // Only Options' OK copies the dialogs' values to the output box.
                Assert.Equal(Color.White, w.On(() => box.BackColor));

                // Red and Bold each cancelled in their dialogs, yellow text taken: Options' OK applies only the yellow.
                w.Click("optionsToolStripMenuItem");
                options = FezTermWindow.OpenForm<OptionsForm>();
                InDialog(w, options, "btnBackColor", "backColorDialog", Swatch(Color.Red), "cancelButton");
                InDialog(w, options, "btnForeColor", "foreColorDialog", Swatch(Color.Yellow), "okButton");
                InDialog(w, options, "btnFont", "fontDialog", bold, "cancelButton");
                FezTermWindow.Press(options, "btnOK");
                Assert.Equal(Color.White, w.On(() => box.BackColor));
                Assert.Equal(Color.Yellow, w.On(() => box.ForeColor));
                Assert.Equal(FontStyle.Regular, w.On(() => box.Font.Style));

                // Only Bold taken this time; the sample stays paintable while the font dialog changes its font.
                w.Click("optionsToolStripMenuItem");
                options = FezTermWindow.OpenForm<OptionsForm>();
                var sample = FezTermWindow.Get<Label>(options, "lblSample");
                // height is set inside pick, which runs on the UI thread while the font dialog is
                // open. A value above zero shows the sample's font could still be measured after
                // Bold was chosen.
                float height = 0;
                InDialog(w, options, "btnFont", "fontDialog", d => { bold(d); height = sample.Font.GetHeight(); }, "okButton");
                Assert.True(height > 0);
                Assert.Equal(FontStyle.Bold, w.On(() => sample.Font.Style));
                FezTermWindow.Press(options, "btnOK");
                // The box's new font must be measurable as well as bold.
                Assert.True(w.On(() => box.Font.GetHeight()) > 0);
                Assert.Equal(FontStyle.Bold, w.On(() => box.Font.Style));

                // What Save wrote keeps the colours this visit left alone.
                FezTermWindow.Settings.Reload();
                // These values are read back from the file Save wrote, not taken from memory, and
                // the back colour there is still the default white.
                Assert.Equal(Color.White, (Color)FezTermWindow.Settings["BackColor"]);
                Assert.Equal(Color.Yellow, (Color)FezTermWindow.Settings["ForeColor"]);
                Assert.Equal(FontStyle.Bold, ((Font)FezTermWindow.Settings["OutputFont"]).Style);
            }
        }

        [Fact]
        public void AboutOpensAndExitEndsTheProgram()
        {
            using (var pty = Pty.WithBoard())
            using (var w = new FezTermWindow())
            {
                w.Click("aboutToolStripMenuItem");
                var about = FezTermWindow.OpenForm<AboutBox>();
                Assert.Equal("FezTerm", w.On(() => FezTermWindow.Get<Label>(about, "labelProductName").Text));
                FezTermWindow.Press(about, "okButton");

                // Connecting first lets the test check that Exit closes the port as well as ending
                // the UI thread.
                w.Connect(pty.Link);
                w.WaitForLog("Set LED 1 to Available (Green)");
                var client = w.Get<FezTermClient>("client");
                w.Click("exitToolStripMenuItem");
                // Exit ends Application.Run, so the UI thread finishes, and by then the client's
                // port is closed.
                Assert.True(w.Ui.Join(10000), "the program did not end");
                Assert.False(client.IsOpen);
            }
        }
    }
}
