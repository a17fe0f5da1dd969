using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace AlmeNix.Tests
{
    /// <summary>
    /// Clicks for the tests: calls a window's private handler as a click would and returns the types of the windows it
    /// opened, in order. Modal ones are answered from a Timer: a choice is accepted (the offered dates, the first kind,
    /// the first customer), anything else (messages, questions) closed, i.e. refused, unless the test answers that type.
    /// Non-modal ones are closed after the call; an MDI child counts as opened once it is registered with the main
    /// window, which the tests never show (its Load would log in and check the licence).
    /// </summary>
    static class Klik
    {
        static readonly Dictionary<string, Action<Form>> prihvati = new Dictionary<string, Action<Form>>
        {
            ["FormIzborDatumaUniverzalniOdDo"] = f => Gumb(f, "buttonOK"),
            ["FormIzborVrstePrimke"] = f => Gumb(f, "skinButtonVrsta1"),
            ["FormIzborVrsteRacunaEU"] = f => { Kontrola<RadioButton>(f, "radioButtonOstalo").Checked = true; Gumb(f, "buttonOK"); },
            ["FormStranka"] = f => Gumb(f, "buttonChoose"),
        };

        public static T Kontrola<T>(Control c, string ime) where T : Control => (T)c.Controls.Find(ime, true)[0];

        public static void Gumb(Control c, string ime) => ((Button)c.Controls.Find(ime, true).First(b => b.Visible)).PerformClick();

        /// <summary>The visible windows of this thread (other test classes may run windows on theirs).</summary>
        static IEnumerable<Form> Vidljivi() => Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Visible);

        /// <summary>Runs radnja, answering each modal window it opens (odgovori by type name first); returns their types.</summary>
        public static List<string> Modalni(Action radnja, params (string tip, Action<Form> odgovor)[] odgovori)
        {
            var prije = new HashSet<Form>(Vidljivi());
            var otvoreni = new List<string>();
            var uTijeku = new HashSet<Form>();
            Exception greska = null;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    Form f = Vidljivi().LastOrDefault(x => x.Modal && !prije.Contains(x) && !uTijeku.Contains(x));
                    if (f == null) return;
                    string tip = f.GetType().Name;
                    otvoreni.Add(tip);
                    uTijeku.Add(f);
                    // answered after the tick returns, so that a window the answer opens gets its own tick
                    f.BeginInvoke(new MethodInvoker(() =>
                    {
                        // Mono keeps the last answer of a window shown again (Konstante's message windows are reused)
                        f.DialogResult = DialogResult.None;
                        try
                        {
                            Action<Form> a = odgovori.Where(o => o.tip == tip).Select(o => o.odgovor).FirstOrDefault();
                            if (a != null || prihvati.TryGetValue(tip, out a)) a(f);
                        }
                        catch (Exception ex) { greska = greska ?? ex; }
                        if (f.Visible && f.DialogResult == DialogResult.None) f.DialogResult = DialogResult.Cancel;
                        uTijeku.Remove(f);
                    }));
                };
                timer.Start();
                radnja();
                timer.Stop();
            }
            if (greska != null) throw new InvalidOperationException("answering a window failed", greska);
            return otvoreni;
        }

        /// <summary>Clicks handler of forma; returns the types of all windows it opened and closes them.</summary>
        public static List<string> Otvori(Form forma, string handler)
        {
            var prije = new HashSet<Form>(Vidljivi().Concat(forma.MdiChildren));
            var otvoreni = Modalni(() => { Prozori.Klik(forma, handler); Application.DoEvents(); });
            foreach (Form f in Vidljivi().Concat(forma.MdiChildren)
                         .Where(f => !prije.Contains(f) && f != forma).Distinct().ToList())
            {
                otvoreni.Add(f.GetType().Name);
                Modalni(f.Close); // a window that asks before it closes is refused, then disposed
                f.Dispose();
            }
            return otvoreni;
        }
    }
}
