using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AlmeNix;
using Xunit;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Drives the invoice windows as a user does: handlers called through reflection, and each modal dialog answered by
    /// a timer (a message is read and confirmed, a question gets Odgovor, any other dialog goes to Dijalog).
    /// </summary>
    sealed class ProzoriRacuna : IDisposable
    {
        const BindingFlags Clanovi = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
        public readonly List<string> Poruke = new List<string>();
        public Func<string, DialogResult> Odgovor = poruka => DialogResult.No;
        public Action<Form> Dijalog = f => f.DialogResult = DialogResult.Cancel;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly List<Form> prije = Application.OpenForms.Cast<Form>().ToList();

        public ProzoriRacuna()
        {
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    Control[] poruka = f.Controls.Find("labelPoruka", true);
                    if (poruka.Length == 0) { Dijalog(f); continue; }
                    Poruke.Add(poruka[0].Text);
                    f.DialogResult = f is FormPorukeUpozorenjaUpit ? Odgovor(poruka[0].Text) : DialogResult.OK;
                }
            };
            timer.Start();
        }

        public static object Zovi(object o, string ime, params object[] a)
        {
            for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(Clanovi).FirstOrDefault(x => x.Name == ime && x.GetParameters().Length == a.Length);
                if (m != null) return m.Invoke(o is Type ? null : o, a);
            }
            throw new MissingMethodException(ime);
        }

        /// <summary>A click: the handler with (null, EventArgs.Empty), then the messages it posted are handled.</summary>
        public static void Klik(object o, string ime)
        {
            Zovi(o, ime, null, EventArgs.Empty);
            Pumpaj();
        }

        public static T Polje<T>(object o, string ime)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(ime, Clanovi);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(ime);
        }

        public static string Tekst(Form f, string ime) => Polje<Control>(f, ime).Text;
        public static void Upisi(Form f, string ime, string tekst) { Polje<Control>(f, ime).Text = tekst; Pumpaj(50); }

        public static void Pumpaj(int ms = 200)
        {
            DateTime kraj = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < kraj);
        }

        public static T Otvoreni<T>() where T : Form => Application.OpenForms.OfType<T>().Last();

        /// <summary>Stops answering and disposes the windows the test opened (Konstante's message dialogs are kept for reuse).</summary>
        public void Dispose()
        {
            timer.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().Except(prije).Where(f => !f.GetType().Name.StartsWith("FormPoruke")).ToList())
                f.Dispose();
        }
    }
}
