using DRAVEVIO.Robotics.Paint.Controller.IRC5;
using DRAVEVIO.Robotics.Paint.TPU;
using DRAVEVIO.Robotics.Paint.TPU.Controls;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVEVIO.Robotics.Paint.Tests
{
    /// <summary>
    /// The program as its start builds it, on a UI thread of its own, with the controller fed
    /// event lines by the test.
    /// </summary>
    public sealed class Pendant
    {
        private static readonly Control s_ui = StartUiThread();
        public readonly TpuApplication Shell;
        public readonly Controller.IRC5.Controller Controller;

        public Pendant(string events = "")
        {
            Shell = Ui(() => Program.Start(new StringReader(events)));
            Ui(() => Shell.Show());
            Controller = TpuWindowBaseRobot.Controller;
            Settle();
        }

        public TpuWindowBase Top => Ui(() => Shell.TopWindow);
        public string Title => Ui(() => Shell.Controls["lblTitle"].Text);
        public string Status => Ui(() => Shell.Controls["lblStatus"].Text);
        public TpuGrid Grid => Ui(() => Shell.TopWindow.Controls.OfType<TpuGrid>().Single());
        public TpuShortcutBar.TpuShortcut Item(string id) => Ui(() => Shell.TopWindow.Menu.GetItem(id));

        /// <summary>The grid's text, a line a row, cells separated by '|'.</summary>
        public string[] Rows
        {
            get
            {
                TpuGrid grid = Grid;
                return Ui(() => Enumerable.Range(0, grid.Items.Rows).Select(r => string.Join("|",
                    Enumerable.Range(0, grid.Items.Columns).Select(c => grid.Items[c, r].Text))).ToArray());
            }
        }

        /// <summary>The named control of the top screen.</summary>
        public Control Part(string name) => Ui(() => Shell.TopWindow.Controls[name]);

        /// <summary>What the control shows, as PNG data.</summary>
        public string Picture(string name) => Ui(() =>
        {
            Control control = Shell.TopWindow.Controls[name];
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                bitmap.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        });

        public void Log(params string[] lines)
        {
            foreach (string line in lines)
                Controller.Accept(line);
            Settle();
        }

        /// <summary>Presses a key as the keyboard does: the shell first, then the focused control.</summary>
        public void Key(Keys key)
        {
            Ui(() =>
            {
                if (Shell.TpuKeyDown(key))
                    return;
                Control focused = Focused(Shell);
                typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(focused, new object[] { new KeyEventArgs(key) });
            });
            Settle();
        }

        private static Control Focused(Control control) =>
            control.Focused ? control : control.Controls.Cast<Control>().Select(Focused).FirstOrDefault(c => c != null);

        /// <summary>Clicks the top screen's menu item, as its bar does.</summary>
        public void Command(string id)
        {
            TpuShortcutBar.TpuShortcut item = Item(id);
            Ui(() => { if (item.Enabled) Shell.TopWindow.OnTpuCommand(item); });
            Settle();
        }

        /// <summary>Clicks the menu item that asks a question, then answers it with the button.</summary>
        public void Answer(string id, string button)
        {
            TpuWindowBase top = Top;
            TpuShortcutBar.TpuShortcut item = Item(id);
            s_ui.BeginInvoke((Action)(() => top.OnTpuCommand(item)));
            Form popup = null;
            for (int i = 0; i < 100 && popup == null; i++)
            {
                Thread.Sleep(50);
                popup = Ui(() => Application.OpenForms.OfType<TpuPopupMessage>().FirstOrDefault());
            }
            Ui(() => ((Button)popup.Controls[button]).PerformClick());
            Settle();
        }

        /// <summary>Waits until the UI thread, the job thread and the thread pool have done their work.</summary>
        public void Settle()
        {
            for (int i = 0; i < 3; i++)
            {
                Ui(() => { });
                JobProbe.Wait();
                Thread.Sleep(60);
            }
        }

        public static void Ui(Action action) => s_ui.Invoke(action);
        public static T Ui<T>(Func<T> func) => (T)s_ui.Invoke(func);

        private static Control StartUiThread()
        {
            Control ui = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                ui = new Control();
                ui.CreateControl();
                IntPtr handle = ui.Handle;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return ui;
        }

        /// <summary>A job queued behind the others, to wait for them.</summary>
        private sealed class JobProbe : TpuWindowBase
        {
            private static readonly JobProbe s_probe = new JobProbe();

            public static void Wait()
            {
                ManualResetEvent done = new ManualResetEvent(false);
                s_probe.QueueJob(o => done.Set(), null);
                done.WaitOne();
            }
        }
    }
}
