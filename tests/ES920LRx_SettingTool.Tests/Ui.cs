using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ES920LRx_SettingTool.Tests
{
    /// <summary>
    /// Runs the program's forms on one UI thread with a message loop, as the program does,
    /// and lets a test drive them from its own thread (modal dialogs included).
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// One UI thread serves the whole test run, and every Invoke and Post is marshalled through
        /// this control.
        /// </summary>
        private static readonly Control marshal = Start();

        private static Control Start()
        {
            Control control = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                var c = new Control();
                // Reading Handle creates the window on this thread. Without a handle, Invoke and
                // BeginInvoke throw, and the control would not be bound to this thread.
                IntPtr handle = c.Handle;
                control = c;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            // This is a background thread because Application.Run never returns here and would
            // otherwise keep the test process alive.
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public static T Invoke<T>(Func<T> f)
        {
            return (T)marshal.Invoke(f);
        }

        public static void Invoke(Action a)
        {
            marshal.Invoke(a);
        }

        /// <summary>Starts an action on the UI thread without waiting (for what opens a modal dialog).</summary>
        public static void Post(Action a)
        {
            // BeginInvoke returns at once, whereas Invoke would block until a modal dialog opened
            // by the action is closed.
            marshal.BeginInvoke(a);
        }

        public static object Field(object o, string name)
        {
            // Base types are walked because DeclaredOnly with NonPublic only sees fields declared
            // on that exact type.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                // This matches on name and argument count only, so the first such overload found
                // wins whatever its parameter types.
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                if (m != null)
                {
                    try { return m.Invoke(o, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>Clicks a button or radio button of a form from the UI thread, without waiting (it may open a modal dialog).</summary>
        public static void Click(Form form, string buttonName)
        {
            Post(() => Call(Field(form, buttonName), "PerformClick"));
        }

        /// <summary>Waits for an open form that matches; fails at once when the tool's fatal error dialog shows.</summary>
        public static Form WaitForm(Func<Form, bool> match, int timeoutMs = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                Form found = Invoke(() =>
                {
                    Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
                    // The dialog is checked on every poll and closed before throwing so it does
                    // not stay open. Control.Invoke rethrows the exception on the test thread.
                    Form fatal = forms.FirstOrDefault(f => f.Text.StartsWith("ツール異常"));
                    if (fatal != null)
                    {
                        fatal.Close();
                        throw new InvalidOperationException("fatal error dialog: " + fatal.Text);
                    }
                    // Hidden forms stay in OpenForms, so only visible ones count.
                    return forms.FirstOrDefault(f => f.Visible && match(f));
                });
                if (found != null) return found;
                Thread.Sleep(50);
            }
            throw new TimeoutException("form did not open; open: " + Invoke(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " '" + f.Text + "'"))));
        }

        public static T WaitForm<T>(int timeoutMs = 15000) where T : Form
        {
            return (T)WaitForm(f => f is T, timeoutMs);
        }

        /// <summary>Waits for a message dialog whose title is given, returns its text and closes it with its first button.</summary>
        public static string Dialog(string title, int timeoutMs = 15000)
        {
            Form f = WaitForm(x => x.Text == title, timeoutMs);
            return Invoke(() =>
            {
                string text = f is Forms.CustomOperationMessageForm ? ((Forms.CustomOperationMessageForm)f).MessageText
                    : string.Join("\n", f.Controls.Cast<Control>().Select(c => c.Text));
                Button b = f.Controls.Find("button_first", true).OfType<Button>().FirstOrDefault();
                if (b != null) b.PerformClick(); else f.Close();
                return text;
            });
        }

        /// <summary>Closes a form and waits until it is gone, confirming with the first button what it asks on closing.</summary>
        public static void Close(Form form)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            for (int i = 0; Invoke(() => !form.IsDisposed && form.Visible); i++)
            {
                if (DateTime.Now > end) throw new TimeoutException(form.Text + " did not close");
                Invoke(() =>
                {
                    foreach (var ask in Application.OpenForms.OfType<Forms.CustomOperationMessageForm>().ToArray())
                        ((Button)ask.Controls.Find("button_first", true)[0]).PerformClick();
                });
                // Close is posted on the first pass and every 20th pass after it (about once a
                // second at 50 ms). A close cancelled by a prompt is retried without piling up
                // requests.
                if (i % 20 == 0) Post(() => form.Close());
                Thread.Sleep(50);
            }
        }
    }
}
