using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

// Mono's WinForms is not safe to drive from several test threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace QuantumFastSell.Tests
{
    // Reaches the programs' own private members, which their forms call from buttons and events.
    internal static class Private
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            try { return type.GetMethod(method, All).Invoke(target is Type ? null : target, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static Task CallAsync(object target, string method, params object[] args) => (Task)Call(target, method, args);

        public static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, All).GetValue(target);

        // The forms' awaits resume through the WinForms message loop of the thread that made them,
        // so waiting here pumps that loop, as Application.Run would.
        public static bool Pump(Func<bool> done)
        {
            var until = DateTime.UtcNow.AddSeconds(10);
            while (!done() && DateTime.UtcNow < until) { System.Windows.Forms.Application.DoEvents(); Thread.Sleep(10); }
            return done();
        }

        // Answers the program's own modal message box (ObdaRia.FormMesaj) while the code under test waits on it: the
        // first box that opens is answered with its button number ("1" the first button, "2" the second), and its
        // text is kept in the returned list.
        public static System.Collections.Generic.List<string> AnswerMessages(string button = "1")
        {
            var seen = new System.Collections.Generic.List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                {
                    if (f.GetType().Name != "FormMesaj" || !f.Visible) continue;
                    seen.Add(Get<System.Windows.Forms.TextBox>(f, "textBoxMesaj").Text);
                    Set(f, "sonuc", button);
                    f.DialogResult = System.Windows.Forms.DialogResult.OK;
                    f.Close();
                    timer.Stop();
                    return;
                }
            };
            timer.Start();
            return seen;
        }

        public static void Set(object target, string field, object value) => (target as Type ?? target.GetType()).GetField(field, All).SetValue(target is Type ? null : target, value);
    }
}
