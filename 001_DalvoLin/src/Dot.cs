using System.Drawing;
using System.Drawing.Printing;
using System.Text;

namespace DalvoLin
{
    /// <summary>
    /// Plain text printing for the invoice (dot-matrix) printer: Open names the job and the printer, Print
    /// collects the text, Close sends it as one job, line by line in a fixed-pitch font.
    /// </summary>
    public class Dot
    {
        string belge, yazici;
        readonly StringBuilder metin = new StringBuilder();

        /// <summary>
        /// False when the printer name is empty or no such printer is installed.
        /// </summary>
        public bool Open(string document, string printer)
        {
            if (string.IsNullOrEmpty(printer) || !new PrinterSettings { PrinterName = printer }.IsValid) return false;
            belge = document;
            yazici = printer;
            metin.Clear();
            return true;
        }

        public bool Print(string text)
        {
            if (yazici == null) return false;
            metin.Append(text);
            return true;
        }

        /// <summary>
        /// Prints what was collected; a form feed starts a new page.
        /// </summary>
        public void Close()
        {
            if (yazici == null) return;
            string[] satirlar = metin.ToString().Replace("\r", "").Split('\n');
            int i = 0;
            using (var doc = new PrintDocument())
            using (var font = new Font(FontFamily.GenericMonospace, 10))
            {
                doc.DocumentName = belge;
                doc.PrinterSettings.PrinterName = yazici;
                doc.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top, h = font.GetHeight(e.Graphics);
                    while (i < satirlar.Length && y + h <= e.MarginBounds.Bottom)
                    {
                        string satir = satirlar[i];
                        int ff = satir.IndexOf('\f');
                        e.Graphics.DrawString(ff < 0 ? satir : satir.Substring(0, ff), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += h;
                        if (ff < 0) i++;
                        else { satirlar[i] = satir.Substring(ff + 1); break; }
                    }
                    e.HasMorePages = i < satirlar.Length;
                };
                doc.Print();
            }
            yazici = null;
        }
    }
}
