using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace AlmeNix.Tests
{
    /// <summary>Driving windows as a user would: private fields and handlers, and modal dialogs answered OK/DA.</summary>
    static class ProzoriSkladista
    {
        const BindingFlags Sve = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Polje<T>(object o, string ime)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(ime, Sve | BindingFlags.DeclaredOnly);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, ime);
        }

        /// <summary>Calls a handler (with sender null and empty event args when it takes them) or another private method.</summary>
        public static object Zovi(object o, string ime, params object[] a)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Sve | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == ime && (a.Length > 0 ? x.GetParameters().Length == a.Length : true));
                if (m == null) continue;
                if (a.Length == 0 && m.GetParameters().Length == 2) a = new object[] { null, EventArgs.Empty };
                try { return m.Invoke(o, a); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
            throw new MissingMethodException(o.GetType().Name, ime);
        }

        /// <summary>Processes the window messages for ms, and lets the idle handlers run as the program's message loop would.</summary>
        public static void Pumpaj(int ms = 200)
        {
            Application.RaiseIdle(EventArgs.Empty);
            DateTime kraj = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < kraj) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        public static T Otvoren<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        public static IEnumerable<Control> Svi(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Svi(x)));

        /// <summary>
        /// While in use, every modal dialog is answered OK (DA for questions) and its text kept in Poruke;
        /// posebno may answer a dialog itself (returns true when it did).
        /// </summary>
        public sealed class Odgovori : IDisposable
        {
            public readonly List<string> Poruke = new List<string>();
            private readonly Timer timer = new Timer { Interval = 100 };

            public Odgovori(Func<Form, bool> posebno = null)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        Poruke.Add(f.GetType().Name + ": " + string.Join(" | ", Svi(f).Where(c => c is Label || c is TextBox).Select(c => c.Text).Where(t => t.Trim() != "")));
                        if (posebno == null || !posebno(f))
                            f.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
            }

            public string Sve => string.Join("\n", Poruke);

            public void Dispose() { timer.Stop(); timer.Dispose(); }
        }
    }
}
