using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// What a printer printed: cups-pdf writes each page as a PDF in ~/PDF of root (the job's user),
    /// read back with pdftotext.
    /// </summary>
    public static class Basilan
    {
        /// <summary>The text of the newest PDF that holds metin, waiting for it.</summary>
        public static string Metin(string metin)
        {
            var klasor = new DirectoryInfo("/root/PDF");
            for (int i = 0; i < 60; i++, Thread.Sleep(500))
            {
                if (!klasor.Exists) { klasor.Refresh(); continue; }
                foreach (var f in klasor.GetFiles("*.pdf").Where(f => f.LastWriteTime > DateTime.Now.AddMinutes(-2)).OrderByDescending(f => f.LastWriteTime))
                {
                    var p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + f.FullName + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
                    string text = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (text.Contains(metin)) return text;
                }
            }
            throw new Exception("No printed page holds " + metin);
        }
    }
}
