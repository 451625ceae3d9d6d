// Stand-in for Spire.Pdf.PdfDocument (load a PDF file, print it to PrintSettings.PrinterName), which is not
// served. The pages are rasterised with pdftoppm (poppler-utils) and each image is printed on a page of
// its own size through System.Drawing.Printing.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;

namespace Spire.Pdf
{
    public class PdfPrintSettings
    {
        public string PrinterName { get; set; } = new PrinterSettings().PrinterName;
    }

    public class PdfDocument : IDisposable
    {
        const int Dpi = 150;
        readonly string path;

        /// <summary>
        /// Spire parses the PDF when it loads it, but this constructor only checks that the file
        /// exists. A damaged file therefore fails later, when Print runs pdftoppm.
        /// </summary>
        public PdfDocument(string filename)
        {
            if (!File.Exists(filename)) throw new FileNotFoundException("PDF file not found.", filename);
            path = filename;
        }

        public PdfPrintSettings PrintSettings { get; } = new PdfPrintSettings();

        public void Print()
        {
            string dir = Path.Combine(Path.GetTempPath(), "pdfprint-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                var psi = new ProcessStartInfo("pdftoppm", $"-r {Dpi} -png \"{path}\" \"{Path.Combine(dir, "p")}\"") { UseShellExecute = false, RedirectStandardError = true, CreateNoWindow = true };
                using (var p = Process.Start(psi))
                {
                    string err = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0) throw new InvalidOperationException("pdftoppm: " + err.Trim());
                }
                var pages = Directory.GetFiles(dir, "p*.png").OrderBy(f => f.Length).ThenBy(f => f, StringComparer.Ordinal).ToList();
                if (pages.Count == 0) return;
                int i = 0; Image current = null;
                using (var doc = new PrintDocument())
                {
                    doc.PrinterSettings.PrinterName = PrintSettings.PrinterName;
                    doc.DocumentName = Path.GetFileName(path);
                    doc.PrintController = new StandardPrintController();
                    Action<PageSettings> size = ps =>
                    {
                        current?.Dispose();
                        current = Image.FromFile(pages[i]);
                        ps.PaperSize = new PaperSize("PDF", current.Width * 100 / Dpi, current.Height * 100 / Dpi);
                        ps.Margins = new Margins(0, 0, 0, 0);
                        ps.Landscape = false;
                    };
                    size(doc.DefaultPageSettings);
                    doc.QueryPageSettings += (s, e) => { if (i > 0) size(e.PageSettings); };
                    doc.PrintPage += (s, e) =>
                    {
                        if (current == null) current = Image.FromFile(pages[i]);
                        e.Graphics.DrawImage(current, new RectangleF(0, 0, current.Width * 100f / Dpi, current.Height * 100f / Dpi));
                        i++;
                        e.HasMorePages = i < pages.Count;
                    };
                    doc.Print();
                }
                current?.Dispose();
            }
            finally { try { Directory.Delete(dir, true); } catch (IOException) { } }
        }

        /// <summary>
        /// Both bodies are empty because nothing is held open here, whereas Spire's Close and
        /// Dispose release the loaded document.
        /// </summary>
        public void Close() { }
        public void Dispose() { }
    }
}
