/*
 * Factory helpers that build report controls with shared defaults, so every receipt gets the same
 * font, padding and line geometry. Etiket makes the label, Bagli can then bind it to a data field,
 * and Cizgi makes separator lines.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

namespace Lib {
    /// <summary>
    /// The labels and lines the roll-paper receipts (rprAdisyon, rprAdisyonSade, rprMutfakSade) and
    /// DalvoLin's reports are built from.
    /// </summary>
    public static class FisParca {
        /// <summary>
        /// Text defaults to empty and the font to 9.75 pt Trebuchet MS; padding is 2 on the left
        /// and right and 0 on the top and bottom, at 100 dpi.
        /// </summary>
        public static XRLabel Etiket(string name, float x, float y, float w, float h, TextAlignment hiza, string text = "", float punto = 9.75F, FontStyle stil = FontStyle.Regular) {
            return new XRLabel {
                Name = name, Text = text, LocationFloat = new PointFloat(x, y), SizeF = new SizeF(w, h), TextAlignment = hiza,
                Padding = new PaddingInfo(2, 2, 0, 0, 100F), Font = new Font("Trebuchet MS", punto, stil, GraphicsUnit.Point, (byte)162)
            };
        }

        /// <summary>
        /// The binding is added to the label passed in, which is also returned, so a call like
        /// Bagli(Etiket(...), "Alan", "{0:n2}") builds and binds in one expression.
        /// </summary>
        public static XRLabel Bagli(XRLabel l, string alan, string bicim = null) {
            l.DataBindings.AddRange(new XRBinding[] { new XRBinding("Text", null, alan, bicim) });
            return l;
        }

        /// <summary>
        /// With the defaults, the line runs from x=10 to x=275 (10 + 265); the height is always 8.
        /// </summary>
        public static XRLine Cizgi(string name, float y, DashStyle stil = DashStyle.Solid, float x = 10F, float w = 265F) {
            return new XRLine { Name = name, LineStyle = stil, LocationFloat = new PointFloat(x, y), SizeF = new SizeF(w, 8F) };
        }
    }
}
