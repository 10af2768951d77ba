using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DataLink.Desktop.Tests
{
    [CollectionDefinition("SerialLink")]
    public class SerialLinkCollection : ICollectionFixture<SerialLinkFixture>
    {
    }

    /// <summary>
    /// The main window on its own UI thread, shared by the serial-link tests, and the helpers they
    /// use to drive it.
    /// </summary>
    public sealed class SerialLinkFixture : IDisposable
    {
        private readonly Thread ui;

        public SerialLinkFixture()
        {
            ManualResetEvent shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Main = new FrmMain();
                Main.Shown += (s, e) => shown.Set();
                Application.Run(Main);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(TimeSpan.FromSeconds(60)), "main window did not show");
        }

        public FrmMain Main { get; private set; }

        public T Ui<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public void Ui(Action a)
        {
            Main.Invoke(a);
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Shows page (unless it is showing already) and points its port picker at path.</summary>
        public void Open(Form page, string path)
        {
            Ui(() =>
            {
                if (!page.Visible)
                {
                    Main.ShowPage(page);
                }
                FrmSerial serial = Field<FrmSerial>(Main, "frmSerial");
                serial.mySerialA.Ports = new[] { path };
                serial.mySerialA.PortIndex = 0;
                serial.mySerialA.Port = path;
            });
        }

        /// <summary>The page's start/stop button, as FrmSerial's picker raises it.</summary>
        public void ClickOnOff(Form page)
        {
            MethodInfo click = page.GetType().GetMethod("BtnOnOff_Click", BindingFlags.Instance | BindingFlags.NonPublic);
            Main.BeginInvoke(new Action(() => click.Invoke(page, new object[] { page, EventArgs.Empty })));
        }

        /// <summary>
        /// Answers the motor dialog a chart page asks before it starts (14 poles, ratio 1); when the
        /// page first asks whether to save the data it already holds, answers 否 (start anew).
        /// </summary>
        public void AnswerMotorDialog()
        {
            FrmInput dialog = null;
            WaitUntil(() =>
            {
                Ui(() =>
                {
                    foreach (MsgBox2 box in Application.OpenForms.OfType<MsgBox2>().ToList())
                    {
                        box.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>()
                            .FirstOrDefault(b => b.Visible && b.Text == "否")?.PerformClick();
                    }
                });
                return (dialog = Ui(() => Application.OpenForms.OfType<FrmInput>().FirstOrDefault())) != null;
            }, 10, "motor dialog");
            Ui(() =>
            {
                ((NumericUpDown)dialog.Controls["NumPloes"]).Value = 14;
                ((Button)dialog.Controls["BtnOk"]).PerformClick();
            });
        }

        /// <summary>
        /// Closes the dialogs and the serial port an earlier test left open (the port as FrmSerial
        /// closes it when the adapter goes away), so the next test starts from a closed link.
        /// </summary>
        public void Reset()
        {
            Ui(() =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Main && (f.Modal || f is MsgBox2)).ToList())
                {
                    f.Close();
                }
            });
            if (Ui(() => Main.IsOpen))
            {
                Type close = typeof(FrmMain).Assembly.GetType("DataLink.ConnectedChangeEvent");
                object evt = Activator.CreateInstance(close);
                close.GetProperty("IsOpen").SetValue(evt, (bool?)false);
                Ui(() => Main.OnConnectedChange(this, (EventArgs)evt));
                WaitUntil(() => !Ui(() => Main.IsOpen), 10, "port closed");
            }
            // a page closed while hidden ignores the close, so its reader of the shared MyQueue runs on
            List<BackgroundWorker> workers = new List<BackgroundWorker>();
            foreach (FieldInfo field in typeof(FrmMain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(Form).IsAssignableFrom(f.FieldType)))
            {
                object page = field.GetValue(Main);
                FieldInfo worker = field.FieldType.GetField("OnOffWorker", BindingFlags.Instance | BindingFlags.NonPublic);
                if (worker?.GetValue(page) is BackgroundWorker w)
                {
                    w.CancelAsync();
                    workers.Add(w);
                }
            }
            // a reader drains the frames it holds before it stops, and its acks may show notes
            WaitUntil(() => workers.All(w => !w.IsBusy), 10, "readers stopped");
            CloseMessages();
        }

        /// <summary>Closes the message boxes the pages leave open.</summary>
        public void CloseMessages()
        {
            Ui(() =>
            {
                foreach (Form f in Application.OpenForms.OfType<MsgBox2>().ToList())
                {
                    f.Close();
                }
            });
        }

        public static void WaitUntil(Func<bool> condition, int seconds, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            try
            {
                Main.Invoke(new Action(() => Main.Close()));
            }
            catch (Exception)
            {
            }
            ui.Join(5000);
        }
    }

    /// <summary>
    /// A socat pty pair in a fresh folder: the device's end and the tool's end.
    /// </summary>
    public sealed class PtyPair : IDisposable
    {
        private readonly Process socat;
        private readonly string dir;

        public PtyPair()
        {
            dir = Path.Combine(Path.GetTempPath(), "datalink-pty-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            DevicePath = Path.Combine(dir, "ttyUSB0-dev");
            ToolPath = Path.Combine(dir, "ttyUSB0");
            socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={DevicePath} pty,raw,echo=0,link={ToolPath}")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            SerialLinkFixture.WaitUntil(() => File.Exists(DevicePath) && File.Exists(ToolPath), 10, "socat");
        }

        public string DevicePath { get; }
        public string ToolPath { get; }

        public void Dispose()
        {
            try
            {
                socat.Kill();
                socat.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            Directory.Delete(dir, true);
        }
    }
}
