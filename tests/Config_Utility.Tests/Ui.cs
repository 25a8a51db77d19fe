using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Config_Utility.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread with a message loop. A timer closes every MessageBox that
    /// opens (its text goes to Messages) and hands each other dialog to the handler a test
    /// registered with OnDialog.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        private static readonly List<KeyValuePair<Type, Action<Form>>> handlers = new List<KeyValuePair<Type, Action<Form>>>();
        private static readonly HashSet<Form> handled = new HashSet<Form>();
        private static Control marshal;
        private static Exception handlerError;

        private static void Start()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                marshal = new Control();
                marshal.CreateControl();
                IntPtr handle = marshal.Handle;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += Tick;
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>Runs body on the UI thread in a fresh working folder and closes what it left open.</summary>
        public static void Run(Action body)
        {
            if (marshal == null)
            {
                Start();
            }
            Exception error = null;
            marshal.Invoke((MethodInvoker)(() =>
            {
                Messages.Clear();
                handlers.Clear();
                handlerError = null;
                string folder = Path.Combine(Path.GetTempPath(), "cu-tests", Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                Environment.CurrentDirectory = folder;
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                {
                    form.Close();
                    form.Dispose();
                }
                handled.Clear();
                error = error ?? handlerError;
            }));
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>The next dialog of type T that opens is handed to handler.</summary>
        public static void OnDialog<T>(Action<T> handler) where T : Form
        {
            handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => handler((T)f)));
        }

        private static void Tick(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                if (!form.Visible || handled.Contains(form))
                {
                    continue;
                }
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    handled.Add(form);
                    Messages.Add((string)text.GetValue(form));
                    form.BeginInvoke((MethodInvoker)(() => form.Close()));
                    return;
                }
                int i = handlers.FindIndex(h => h.Key.IsInstanceOfType(form));
                if (i >= 0)
                {
                    Action<Form> handler = handlers[i].Value;
                    handlers.RemoveAt(i);
                    handled.Add(form);
                    form.BeginInvoke((MethodInvoker)(() =>
                    {
                        try
                        {
                            handler(form);
                        }
                        catch (Exception error)
                        {
                            // The dialog is closed so the test goes on and reports the error.
                            handlerError = error;
                            form.Close();
                        }
                    }));
                    return;
                }
            }
        }

        /// <summary>Lets the message loop run until condition holds, or fails after the timeout.</summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("condition not met");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // A control of the window itself comes before a namesake inside a page.
            Control[] found = parent.Controls.Find(name, false);
            if (found.Length == 0)
            {
                found = parent.Controls.Find(name, true);
            }
            Assert.True(found.Length > 0, "no control " + name);
            return (T)found[0];
        }

        /// <summary>Clicks a grid cell the way the mouse does.</summary>
        public static void ClickCell(DataGridView grid, string column, int row)
        {
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.Columns[column].Index, row) });
        }

        /// <summary>Clicks a control that has no PerformClick, such as a check box.</summary>
        public static void ClickControl(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>The folder the gateway stand-in serves as the device's file system.</summary>
        public static string GatewayRoot
        {
            get { return Environment.GetEnvironmentVariable("GATEWAY_ROOT") ?? Path.GetFullPath(".gateway"); }
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        public static void Type(Control parent, string name, string text)
        {
            Find<Control>(parent, name).Text = text;
        }

        /// <summary>Clicks a menu item of the main window by its name.</summary>
        public static void Menu(Form form, string name)
        {
            MenuStrip menu = form.MainMenuStrip;
            ToolStripMenuItem item = menu.Items.Cast<ToolStripItem>()
                .SelectMany(i => new[] { i }.Concat(((ToolStripMenuItem)i).DropDownItems.Cast<ToolStripItem>()))
                .OfType<ToolStripMenuItem>().First(i => i.Name == name);
            item.PerformClick();
        }

        /// <summary>The main window as Program.Main opens it.</summary>
        public static Form1 MainWindow()
        {
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Answers a file dialog with a path and confirms it.</summary>
        public static void AnswerFileDialog(Form dialog, string path)
        {
            ComboBox name = AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            name.Text = path;
            AllControls(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save" || b.Text == "_Open" || b.Text == "_Save").PerformClick();
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                {
                    yield return d;
                }
            }
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }
    }
}
