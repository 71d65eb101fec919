using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhoenixDLL.Tests
{
    /// <summary>
    /// Drives the forms as a user would: answers the dialogs that the code opens, from a timer that
    /// ticks inside their modal loop, and waits for the search threads.
    /// </summary>
    static class Ui
    {
        static Ui()
        {
            // Settings of an earlier run elsewhere must not point this run at another file.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\PhoenixDLL", false);
        }

        public static string Unique(string _Prefix)
        {
            return _Prefix + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
        }

        /// <summary>
        /// Runs _Act on the first open form of type T, once, when it appears.
        /// </summary>
        public static void When<T>(Action<T> _Act) where T : Form
        {
            When(f => f is T, f => _Act((T)f));
        }

        public static void When(Func<Form, bool> _Match, Action<Form> _Act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && _Match(f));
                if (form == null) return;
                timer.Stop();
                _Act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box by the text of its button ("Yes", "No", "OK").
        /// </summary>
        public static void Answer(string _Button)
        {
            When(f => f.GetType().Name == "MessageBoxForm",
                f => f.Controls.OfType<Button>().First(b => b.Text == _Button).PerformClick());
        }

        public static void WaitFor(Func<bool> _Condition)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!_Condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Get<T>(object _Object, string _Name)
        {
            for (Type t = _Object.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(_Name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(_Object);
            }
            throw new MissingFieldException(_Name);
        }

        /// <summary>
        /// Calls a form's event handler, as its control would on a key or a double-click.
        /// </summary>
        public static void Call(object _Form, string _Method, params object[] _Args)
        {
            for (Type t = _Form.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(_Method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (method != null) { method.Invoke(_Form, _Args); return; }
            }
            throw new MissingMethodException(_Method);
        }

        public static void Click(object _Form, string _Item)
        {
            object item = Get<object>(_Form, _Item);
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
        }
    }
}
