using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DataLink.Desktop.Tests
{
    /// <summary>
    /// What a user does on the chart pages' file jobs: pick the page from the main menu, press a
    /// button of the page's left column, and answer the dialogs that follow (the file dialog, the
    /// motor dialog, the message boxes). Mono's file dialog is a managed form, so it is answered
    /// by typing the path into its file name box and pressing its Open/Save button.
    /// </summary>
    public static class RecordingSteps
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>What the last pressed button's handler threw, if anything.</summary>
        public static Exception ClickError { get; private set; }

        /// <summary>Clicks the main menu entry of page.</summary>
        public static void OpenFromMenu(this SerialLinkFixture app, Form page)
        {
            ToolStripMenuItem item = app.Ui(() => app.Main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(m => m.Tag == page));
            // The entries come back once a page that held the port has let it go.
            SerialLinkFixture.WaitUntil(() => app.Ui(() => item.Enabled), 10, "menu entry enabled");
            app.Ui(() => item.PerformClick());
            Assert.True(app.Ui(() => page.Visible), page.Name + " not shown");
        }

        /// <summary>
        /// Presses the named button (BtnLoad, BtnSave, BtnReset) of the port column, or of page
        /// itself when the column has none of that name. Returns a handle that is set once the
        /// click and every dialog it opened are over.
        /// </summary>
        public static ManualResetEvent Press(this SerialLinkFixture app, string button, Form page = null)
        {
            ManualResetEvent done = new ManualResetEvent(false);
            ClickError = null;
            Button b = app.Ui(() =>
            {
                Control column = SerialLinkFixture.Field<FrmSerial>(app.Main, "frmSerial").Controls.Find("LeftTopPanel", true).Single().Controls[0];
                Control[] found = column.Controls.Find(button, true);
                return (Button)(found.Length > 0 ? found[0] : page.Controls.Find(button, true).Single());
            });
            app.Main.BeginInvoke(new Action(() =>
            {
                try
                {
                    b.PerformClick();
                }
                catch (Exception ex)
                {
                    ClickError = ex;
                }
                finally
                {
                    done.Set();
                }
            }));
            return done;
        }

        /// <summary>
        /// The next dialog the click opened (file dialog, FrmInput, MsgBox2), or null once the click
        /// is over. The waiting box of a load and the timed notes close by themselves and are not
        /// returned.
        /// </summary>
        public static Form NextDialog(this SerialLinkFixture app, ManualResetEvent done, int seconds = 30)
        {
            Form found = null;
            SerialLinkFixture.WaitUntil(() => done.WaitOne(0) || (found = app.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f =>
                f.Visible && f.Modal && (f is FrmInput || f is MsgBox2 || f.GetType().Name == "DialogForm")))) != null, seconds, "a dialog or the end of the click");
            return done.WaitOne(0) ? null : found;
        }

        /// <summary>Answers the open/save file dialog with the given paths.</summary>
        public static void AnswerFile(this SerialLinkFixture app, Form dialog, params string[] paths)
        {
            Assert.Equal("DialogForm", dialog.GetType().Name);
            RepairRecentlyUsed();
            app.Ui(() =>
            {
                FileDialog owner = (FileDialog)dialog.GetType().GetField("owner", Any).GetValue(dialog);
                ComboBox name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(owner);
                name.Text = paths.Length == 1 ? paths[0] : string.Join(" ", paths.Select(p => "\"" + p + "\""));
                ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(owner)).PerformClick();
            });
        }

        /// <summary>
        /// Mono's file dialog adds each chosen file to ~/.recently-used, rewriting it without
        /// truncating it, so a list that shrinks leaves a tail that is no longer XML; the next
        /// dialog then fails on reading it. A broken list is removed before the dialog is answered.
        /// </summary>
        private static void RepairRecentlyUsed()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".recently-used");
            try
            {
                new System.Xml.XmlDocument().Load(path);
            }
            catch (System.Xml.XmlException)
            {
                File.Delete(path);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Answers the motor dialog: 14 poles, ratio 1 (the stand-in motor).</summary>
        public static void AnswerMotor(this SerialLinkFixture app, Form dialog)
        {
            Assert.IsType<FrmInput>(dialog);
            app.Ui(() =>
            {
                ((NumericUpDown)dialog.Controls["NumPloes"]).Value = 14;
                ((Button)dialog.Controls["BtnOk"]).PerformClick();
            });
        }

        /// <summary>
        /// Reads a message box and presses its button named button when it has one (否 keeps the
        /// data after a save), else its first button.
        /// </summary>
        public static string AnswerMessage(this SerialLinkFixture app, Form dialog, string button = "否")
        {
            Assert.IsType<MsgBox2>(dialog);
            return app.Ui(() =>
            {
                string text = SerialLinkFixture.Field<TextBox>(dialog, "txtText").Text;
                Button[] buttons = SerialLinkFixture.Field<Panel>(dialog, "pnlButtons").Controls.OfType<Button>().ToArray();
                (buttons.FirstOrDefault(b => b.Text == button) ?? buttons.First()).PerformClick();
                return text;
            });
        }

        /// <summary>
        /// Load as the user does it: menu entry, 载入, the file dialog, the motor dialog when the
        /// page asks; returns the text of the message the page showed, or null when it showed none.
        /// </summary>
        public static string Load(this SerialLinkFixture app, Form page, params string[] paths)
        {
            app.OpenFromMenu(page);
            ManualResetEvent done = app.Press("BtnLoad");
            app.AnswerFile(app.NextDialog(done), paths);
            string message = null;
            Form dialog;
            while ((dialog = app.NextDialog(done)) != null)
            {
                if (dialog is FrmInput)
                {
                    app.AnswerMotor(dialog);
                }
                else
                {
                    message = app.AnswerMessage(dialog);
                }
            }
            Assert.Null(ClickError);
            return message;
        }

        /// <summary>
        /// Save as the user does it: 保存, the save dialog, then 否 to the offer to clear the data.
        /// Returns the message text after the save.
        /// </summary>
        public static string Save(this SerialLinkFixture app, string path, string button = "BtnSave", Form page = null)
        {
            ManualResetEvent done = app.Press(button, page);
            app.AnswerFile(app.NextDialog(done), path);
            string message = null;
            Form dialog;
            while ((dialog = app.NextDialog(done)) != null)
            {
                message = app.AnswerMessage(dialog);
            }
            Assert.Null(ClickError);
            return message;
        }

        /// <summary>
        /// Starts a live session on page over the port at path: 打开串口, 否 to saving the data
        /// already shown first, then the motor dialog.
        /// </summary>
        public static void StartSession(this SerialLinkFixture app, Form page, string path)
        {
            app.OpenFromMenu(page);
            app.Open(page, path);
            // The port column's 打开串口 raises the page's handler (SerialLinkFixture.ClickOnOff).
            ManualResetEvent done = new ManualResetEvent(false);
            MethodInfo click = page.GetType().GetMethod("BtnOnOff_Click", Any);
            app.Main.BeginInvoke(new Action(() =>
            {
                try
                {
                    click.Invoke(page, new object[] { page, EventArgs.Empty });
                }
                finally
                {
                    done.Set();
                }
            }));
            Form dialog;
            while ((dialog = app.NextDialog(done)) != null)
            {
                if (dialog is FrmInput)
                {
                    app.AnswerMotor(dialog);
                }
                else
                {
                    app.AnswerMessage(dialog);
                }
            }
        }

        /// <summary>
        /// Ends the live session StartSession began: 关闭串口, then closes the messages it leaves.
        /// </summary>
        public static void StopSession(this SerialLinkFixture app, Form page)
        {
            app.ClickOnOff(page);
            SerialLinkFixture.WaitUntil(() => !app.Ui(() => app.Main.IsOpen), 10, "port closed");
            app.CloseMessages();
        }

        /// <summary>
        /// Runs the autosave timer of the live page every second instead of every 30 minutes and
        /// returns the first file it writes.
        /// </summary>
        public static string AutoSave(this SerialLinkFixture app, Form page)
        {
            List<string> before = AutoSaved().ToList();
            System.Windows.Forms.Timer timer = SerialLinkFixture.Field<System.Windows.Forms.Timer>(page, "AutoSave");
            int interval = app.Ui(() => timer.Interval);
            Action<int> every = ms => app.Ui(() =>
            {
                timer.Stop();
                timer.Interval = ms;
                timer.Start();
            });
            every(1000);
            string saved = null;
            try
            {
                SerialLinkFixture.WaitUntil(() => (saved = AutoSaved().Except(before).FirstOrDefault(f => new FileInfo(f).Length > 0)) != null, 20, "an autosaved file");
            }
            finally
            {
                // Back to the page's own period, which later sessions start the timer with.
                every(interval);
            }
            return saved;
        }

        /// <summary>
        /// The files the pages autosaved. A page names them by plain string concatenation, base
        /// directory + "AutoSave\\" + time: with MONO_IOMAP=all that is a file in the AutoSave
        /// folder, without it a file whose name starts with "AutoSave\\".
        /// </summary>
        private static IEnumerable<string> AutoSaved()
        {
            string prefix = AppDomain.CurrentDomain.BaseDirectory + "AutoSave";
            IEnumerable<string> files = Directory.GetFiles(Path.GetDirectoryName(prefix), "*.csv").Where(f => f.StartsWith(prefix + "\\"));
            if (Directory.Exists(prefix))
            {
                files = files.Concat(Directory.GetFiles(prefix, "*.csv"));
            }
            return files;
        }

        /// <summary>A fresh folder for one test's files.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "datalink-rec-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
