using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace eSec.Tests
{
    /// <summary>
    /// Answers the forms that the code under test shows, in order. Its Timer, started before the
    /// call, ticks inside their modal loops and hands the topmost open form to the next step; a
    /// modal form that no step expects is closed and noted, so that no test hangs. The texts of
    /// Mono's message boxes are kept in Messages.
    /// </summary>
    sealed class Answers : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<Action<Form>> steps;
        private readonly Timer timer = new Timer();
        private bool pending;

        public Answers(params Action<Form>[] steps)
        {
            this.steps = new Queue<Action<Form>>(steps);
            timer.Interval = 20;
            timer.Tick += Tick;
            timer.Start();
        }

        private void Tick(object sender, EventArgs e)
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.DialogResult == DialogResult.None);
            if (pending || top == null || (steps.Count == 0 && !top.Modal))
            {
                return;
            }
            FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            if (text != null)
            {
                Messages.Add((string)text.GetValue(top));
            }
            if (steps.Count == 0)
            {
                Messages.Add("unexpected: " + top.Text);
                top.Close();
                return;
            }
            // Mono's Timer doesn't tick while its Tick runs: the step runs after it, so that the
            // dialogs it opens are answered too.
            Action<Form> step = steps.Dequeue();
            pending = true;
            top.BeginInvoke((MethodInvoker)delegate
            {
                pending = false;
                step(top);
            });
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>Ends a message box or dialog with the given result.</summary>
        public static Action<Form> Press(DialogResult result)
        {
            return f => f.DialogResult = result;
        }

        public static void Click(Menu menu, string text)
        {
            menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text).PerformClick();
        }
    }
}
