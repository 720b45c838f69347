using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives forms the way their handlers are wired: private members by name,
    /// and the modal dialogs a handler opens answered from a timer.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, flags).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Overloads are told apart only by parameter count; with no match First throws.
            return target.GetType().GetMethods(flags).First(m => m.Name == method && m.GetParameters().Length == args.Length)
                .Invoke(target, args);
        }

        public static void Click(object target, string handler)
        {
            // Event handlers get a null sender.
            Call(target, handler, null, EventArgs.Empty);
        }

        // Runs action; the first modal form it opens is handed to answer, and closed with the result answer gives
        public static Form Modal(Action action, Func<Form, DialogResult> answer)
        {
            Form seen = null;
            // A WinForms timer ticks on the UI thread, which the modal dialog's own message loop
            // keeps pumping while action blocks.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible);
                if (f == null) return;
                // Stopped first so only the first modal form is answered.
                timer.Stop();
                seen = f;
                // Setting DialogResult closes a modal form and ends action's ShowDialog.
                f.DialogResult = answer(f);
            };
            timer.Start();
            action();
            timer.Dispose();
            // Null when action opened no modal form.
            return seen;
        }

        public static string MessageText(Form messageBox)
        {
            return Get<string>(messageBox, "msgbox_text");
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Returns silently after 60 seconds, so callers must check the condition again.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition() && DateTime.Now < end)
            {
                // Pumping messages lets work posted back to the UI thread run.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
