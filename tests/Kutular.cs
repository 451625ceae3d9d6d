using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs code that may show the program's message boxes (MesajKutusu, Msj) and answers them:
    /// a timer on the same thread closes each box with the given answer and keeps its text.
    /// </summary>
    public static class Kutular
    {
        public static List<string> Calistir(Action is_, DialogResult cevap = DialogResult.OK)
        {
            var metinler = new List<string>();
            using (var zamanlayici = new Timer { Interval = 50 })
            {
                zamanlayici.Tick += (s, e) =>
                {
                    foreach (var kutu in Application.OpenForms.Cast<Form>().Where(f => f.GetType().DeclaringType == typeof(MessageBox)).ToList())
                    {
                        var alan = kutu.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        metinler.Add(alan?.GetValue(kutu) as string ?? kutu.Text);
                        kutu.DialogResult = cevap;
                        kutu.Close();
                    }
                };
                zamanlayici.Start();
                is_();
            }
            return metinler;
        }
    }
}
