// Stand-in for DevExpress.XtraReports.UI (reports, bands, report controls, ReportPrintTool), which is not
// served. A report keeps its bands and controls, binds them to DataSource row by row, lays the bands out
// on pages (or one roll) and draws the pages for the preview window and through System.Drawing.Printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.BarCode;

namespace DevExpress.XtraPrinting.BarCode
{
    public class BarCodeGeneratorBase { }

    /// <summary>EAN-13: 12 digits (the 13th, the check digit, is computed) drawn as 95 modules.</summary>
    public class EAN13Generator : BarCodeGeneratorBase
    {
        static readonly string[] L = { "0001101", "0011001", "0010011", "0111101", "0100011", "0110001", "0101111", "0111011", "0110111", "0001011" };
        static readonly string[] Parity = { "LLLLLL", "LLGLGG", "LLGGLG", "LLGGGL", "LGLLGG", "LGGLLG", "LGGGLL", "LGLGLG", "LGLGGL", "LGGLGL" };

        internal static string Digits(string text)
        {
            var d = new string((text ?? "").Where(char.IsDigit).ToArray());
            d = d.Length >= 12 ? d.Substring(0, 12) : d.PadLeft(12, '0');
            int sum = 0;
            for (int i = 0; i < 12; i++) sum += (d[i] - '0') * (i % 2 == 0 ? 1 : 3);
            return d + (char)('0' + (10 - sum % 10) % 10);
        }

        internal static string Modules(string digits13)
        {
            var s = new System.Text.StringBuilder("101");
            string p = Parity[digits13[0] - '0'];
            for (int i = 1; i <= 6; i++)
            {
                string code = L[digits13[i] - '0'];
                if (p[i - 1] == 'G') code = new string(code.Select(c => c == '0' ? '1' : '0').Reverse().ToArray());
                s.Append(code);
            }
            s.Append("01010");
            for (int i = 7; i <= 12; i++) s.Append(new string(L[digits13[i] - '0'].Select(c => c == '0' ? '1' : '0').ToArray()));
            return s.Append("101").ToString();
        }
    }
}

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem
    {
        public event EventHandler EndPrint;
        internal void OnEndPrint() => EndPrint?.Invoke(this, EventArgs.Empty);
    }
}

namespace DevExpress.DataAccess.ObjectBinding
{
    /// <summary>Holds an object, a list, or (at design time) only a type, which gives no rows.</summary>
    public class ObjectDataSource : Component, ISupportInitialize
    {
        public ObjectDataSource() { }
        public ObjectDataSource(IContainer container) { container?.Add(this); }
        public object DataSource { get; set; }
        public string Name { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null) { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        { PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString; }
        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : List<XRBinding>
    {
        public void AddRange(XRBinding[] items) => base.AddRange(items);
        public XRBinding this[string propertyName] => this.FirstOrDefault(b => b.PropertyName == propertyName);
    }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseForeColor { get; set; } = true;
        public bool UseBackColor { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
    }

    public class XRControlStyle : Component
    {
        public string Name { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public float BorderWidth { get; set; }
        public BorderSide Borders { get; set; }
        public Font Font { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }

    public class XRControlStyleSheet : List<XRControlStyle> { public void AddRange(XRControlStyle[] s) => base.AddRange(s); }

    public class Formatting
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        public DefaultBoolean Visible { get; set; } = DefaultBoolean.Default;
    }

    /// <summary>Applies Formatting to its controls for the rows that meet Condition, e.g. "[Aciklama] == ''".</summary>
    public class FormattingRule : Component
    {
        public string Name { get; set; }
        public string Condition { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public Formatting Formatting { get; } = new Formatting();

        internal bool Holds(object row)
        {
            // Only a single "[field] operator literal" comparison is parsed here; any other
            // condition (And/Or, functions, field-to-field) counts as not met, whereas DevExpress
            // evaluates its full criteria language.
            var m = System.Text.RegularExpressions.Regex.Match(Condition ?? "", @"^\s*\[([^\]]+)\]\s*(==|=|!=|<>|>=|<=|>|<)\s*(.+?)\s*$");
            if (!m.Success) return false;
            object v = ReportData.Value(row, m.Groups[1].Value);
            string lit = m.Groups[3].Value, op = m.Groups[2].Value;
            int cmp;
            if (lit.StartsWith("'")) cmp = string.Compare(Convert.ToString(v) ?? "", lit.Trim('\''), StringComparison.CurrentCulture);
            else if (lit.Equals("true", StringComparison.OrdinalIgnoreCase) || lit.Equals("false", StringComparison.OrdinalIgnoreCase)) cmp = Convert.ToBoolean(v ?? false).CompareTo(bool.Parse(lit));
            else cmp = Convert.ToDecimal(v ?? 0m).CompareTo(decimal.Parse(lit, System.Globalization.CultureInfo.InvariantCulture));
            switch (op)
            {
                case "==": case "=": return cmp == 0;
                case "!=": case "<>": return cmp != 0;
                case ">": return cmp > 0;
                case "<": return cmp < 0;
                case ">=": return cmp >= 0;
                default: return cmp <= 0;
            }
        }
    }

    public class FormattingRuleCollection : List<FormattingRule> { public void AddRange(FormattingRule[] r) => base.AddRange(r); }

    public class XRControlCollection : List<XRControl>
    {
        readonly XRControl owner;
        internal XRControlCollection(XRControl owner) { this.owner = owner; }
        public new void Add(XRControl c) { c.Parent = owner; base.Add(c); }
        public void AddRange(XRControl[] items) { foreach (var c in items) Add(c); }
    }

    /// <summary>A report element: geometry in its Dpi units, look, data bindings and child controls.</summary>
    public class XRControl : Component
    {
        Font font; Color fore = Color.Empty, back = Color.Empty; TextAlignment? align; PaddingInfo? padding;
        public XRControl() { DataBindings = new XRBindingCollection(); Controls = new XRControlCollection(this); }
        public string Name { get; set; }
        public virtual string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public float Dpi { get; set; } = 100f;
        public PointFloat LocationFloat { get; set; }
        public SizeF SizeF { get; set; }
        internal float WidthF => SizeF.Width;
        public virtual float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public XRControl Parent { get; internal set; }
        public XRControlCollection Controls { get; }
        public XRBindingCollection DataBindings { get; }
        public FormattingRuleCollection FormattingRules { get; } = new FormattingRuleCollection();
        public StylePriority StylePriority { get; } = new StylePriority();
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
        public bool CanGrow { get; set; } = true;
        public BorderSide Borders { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public float BorderWidth { get; set; } = 1f;
        public Font Font { get => font ?? Parent?.Font ?? new Font("Times New Roman", 9.75f); set => font = value; }
        public Color ForeColor { get => !fore.IsEmpty ? fore : Parent?.ForeColor ?? Color.Black; set => fore = value; }
        public Color BackColor { get => !back.IsEmpty ? back : Color.Transparent; set => back = value; }
        public TextAlignment TextAlignment { get => align ?? Parent?.TextAlignment ?? TextAlignment.TopLeft; set => align = value; }
        public PaddingInfo Padding { get => padding ?? new PaddingInfo(0, 0, 0, 0, Dpi); set => padding = value; }

        public XRControl FindControl(string name, bool ignoreCase)
        {
            foreach (var c in Controls)
            {
                if (string.Equals(c.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) return c;
                var f = c.FindControl(name, ignoreCase);
                if (f != null) return f;
            }
            return null;
        }

        internal float ToInch100(float v) => v * 100f / Dpi;

        /// <summary>Sets bound properties from the row; applies formatting rules; returns whether it shows.</summary>
        internal bool Bind(object row)
        {
            foreach (var b in DataBindings)
            {
                object v = ReportData.Value(row, b.DataMember);
                if (b.PropertyName == "Text" && this is XRLabel l && l.Summary.Running != SummaryRunning.None) Text = l.Summary.Of(SummaryRows, b.DataMember, b.FormatString);
                else if (b.PropertyName == "Text") Text = ReportData.Format(v, b.FormatString);
                else if (b.PropertyName == "Visible") Visible = Convert.ToBoolean(v ?? false);
                else GetType().GetProperty(b.PropertyName)?.SetValue(this, v);
            }
            bool visible = Visible;
            foreach (var r in FormattingRules)
                if (r.Holds(row))
                {
                    if (r.Formatting.Visible != DefaultBoolean.Default) visible = r.Formatting.Visible == DefaultBoolean.True;
                    if (!r.Formatting.ForeColor.IsEmpty) ForeColor = r.Formatting.ForeColor;
                    if (r.Formatting.Font != null) Font = r.Formatting.Font;
                }
            return visible;
        }

        /// <summary>Height (1/100 inch) the control needs to show its content, at least its own.</summary>
        internal virtual float Measure(Graphics g) => ToInch100(HeightF);

        /// <summary>Queues the drawing of this control and its children at r (1/100 inch), with the values it has now.</summary>
        internal virtual void Render(List<Action<Graphics, float>> ops, RectangleF r, object row)
        {
            Color back = BackColor; BorderSide borders = Borders; Color bc = BorderColor; float bw = BorderWidth;
            ops.Add((g, k) =>
            {
                var q = S(r, k);
                if (back.A > 0) using (var br = new SolidBrush(back)) g.FillRectangle(br, q);
                if (borders == BorderSide.None) return;
                using (var p = new Pen(bc, bw * k))
                {
                    if ((borders & BorderSide.Left) != 0) g.DrawLine(p, q.Left, q.Top, q.Left, q.Bottom);
                    if ((borders & BorderSide.Top) != 0) g.DrawLine(p, q.Left, q.Top, q.Right, q.Top);
                    if ((borders & BorderSide.Right) != 0) g.DrawLine(p, q.Right, q.Top, q.Right, q.Bottom);
                    if ((borders & BorderSide.Bottom) != 0) g.DrawLine(p, q.Left, q.Bottom, q.Right, q.Bottom);
                }
            });
            ReportLayout.RenderChildren(this, ops, r.X, r.Y, row, null);
        }

        /// <summary>A rectangle in 1/100 inch scaled to device units (k per 1/100 inch).</summary>
        internal static RectangleF S(RectangleF r, float k) => new RectangleF(r.X * k, r.Y * k, r.Width * k, r.Height * k);

        internal static float Width(string s, Font font) => ReportLayout.Measure.MeasureString(s, font, PointF.Empty, StringFormat.GenericTypographic).Width;
        internal static float LineHeight(Font font) => font.GetHeight(ReportLayout.Measure);

        /// <summary>The lines text shows in a width (1/100 inch): split at line breaks and, when wrapping, between words.</summary>
        internal static List<string> Lines(string text, Font font, float width, bool wrap)
        {
            var lines = new List<string>();
            foreach (var para in (text ?? "").Replace("\r\n", "\n").Split('\n'))
            {
                if (!wrap) { lines.Add(para); continue; }
                var line = "";
                foreach (var w in para.Split(' '))
                {
                    var t = line.Length == 0 ? w : line + " " + w;
                    if (line.Length > 0 && Width(t, font) > width) { lines.Add(line); line = w; } else line = t;
                }
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>Draws the lines in r (1/100 inch) aligned as a, each from a point (text drawn into a layout rectangle
        /// does not reach Mono's printer surface). Lines below r and characters well beyond its width are left out.</summary>
        internal static void DrawText(Graphics g, float k, List<string> lines, Font font, Color color, RectangleF r, TextAlignment a)
        {
            float lh = LineHeight(font);
            string s = a.ToString();
            int n = Math.Max(1, Math.Min(lines.Count, (int)Math.Floor(r.Height / lh + 0.05f)));
            float y = s.StartsWith("Middle") ? r.Y + (r.Height - n * lh) / 2 : s.StartsWith("Bottom") ? r.Bottom - n * lh : r.Y;
            using (var b = new SolidBrush(color))
                for (int i = 0; i < n; i++)
                {
                    string line = lines[i];
                    while (line.Length > 1 && Width(line, font) > r.Width * 1.1f) line = s.EndsWith("Right") ? line.Substring(1) : line.Substring(0, line.Length - 1);
                    float w = Width(line, font);
                    float x = s.EndsWith("Center") ? r.X + (r.Width - w) / 2 : s.EndsWith("Right") ? r.Right - w : r.X;
                    DrawAt(g, line, font, b, x * k, (y + i * lh) * k);
                }
        }

        /// <summary>Draws a line of text at a device point through a translation: Mono's printer surface misplaces a text origin given directly.</summary>
        internal static void DrawAt(Graphics g, string s, Font font, Brush b, float x, float y)
        {
            var t = g.Transform;
            g.TranslateTransform(x, y);
            if (TextScale == 0f || TextScale == 1f) g.DrawString(s, font, b, 0, 0, StringFormat.GenericTypographic);
            else using (var f = new Font(font.FontFamily, font.SizeInPoints * TextScale, font.Style, GraphicsUnit.Point)) g.DrawString(s, f, b, 0, 0, StringFormat.GenericTypographic);
            g.Transform = t;
        }

        /// <summary>Font size factor while drawing (0 or 1: none): Mono's printer surface draws text 96/72 too large, so printing there sets 0.75.</summary>
        [ThreadStatic] internal static float TextScale;

        /// <summary>The rows of the report level being laid out, which summaries run over.</summary>
        [ThreadStatic] internal static List<object> SummaryRows;
    }

    public enum SummaryRunning { None, Group, Report, Page }
    public enum SummaryFunc { Sum, Count, Avg, Min, Max }

    /// <summary>A label's total over the rows of its report level (Group, Page and Report all run over them here).</summary>
    public class XRSummary
    {
        public XRSummary() { }
        public XRSummary(SummaryRunning running, SummaryFunc func, string formatString) { Running = running; Func = func; FormatString = formatString; }
        public SummaryRunning Running { get; set; }
        public SummaryFunc Func { get; set; }
        public string FormatString { get; set; }

        internal string Of(List<object> rows, string field, string bindingFormat)
        {
            var v = (rows ?? new List<object>()).Where(r => r != null).Select(r => ReportData.Value(r, field)).Where(x => x != null).ToList();
            object res;
            if (Func == SummaryFunc.Count) res = v.Count;
            else
            {
                var d = v.Select(x => Convert.ToDecimal(x)).DefaultIfEmpty(0m).ToList();
                res = Func == SummaryFunc.Sum ? d.Sum() : Func == SummaryFunc.Avg ? d.Average() : Func == SummaryFunc.Min ? d.Min() : d.Max();
            }
            return ReportData.Format(res, FormatString ?? bindingFormat);
        }
    }

    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; } = new XRSummary();

        RectangleF TextRect(RectangleF r)
        {
            var p = Padding; float k = 100f / (p.Dpi > 0 ? p.Dpi : Dpi);
            return new RectangleF(r.X + p.Left * k, r.Y + p.Top * k, Math.Max(1, r.Width - (p.Left + p.Right) * k), Math.Max(1, r.Height - (p.Top + p.Bottom) * k));
        }

        /// <summary>Whether the text wraps: a line up to a tenth wider than the room stays whole, as font metrics here differ a little from the designer's.</summary>
        bool Wraps(float width)
        {
            if (!(WordWrap || Multiline) || string.IsNullOrEmpty(Text)) return false;
            return Text.Contains("\n") || Width(Text, Font) > width * 1.1f;
        }

        internal override float Measure(Graphics g)
        {
            float h = ToInch100(HeightF);
            var tr = TextRect(new RectangleF(0, 0, ToInch100(WidthF), h));
            if (!CanGrow || !Wraps(tr.Width)) return h;
            return Math.Max(h, Lines(Text, Font, tr.Width, true).Count * LineHeight(Font) + (h - tr.Height));
        }

        internal override void Render(List<Action<Graphics, float>> ops, RectangleF r, object row)
        {
            base.Render(ops, r, row);
            var tr = TextRect(r);
            Font font = Font; Color fore = ForeColor; var a = TextAlignment;
            if (string.IsNullOrEmpty(Text)) return;
            var lines = Lines(Text, font, tr.Width, Wraps(tr.Width));
            ops.Add((g, k) => DrawText(g, k, lines, font, fore, tr, a));
        }
    }

    public class XRLine : XRControl
    {
        public DashStyle LineStyle { get; set; } = DashStyle.Solid;
        public int LineWidth { get; set; } = 1;
        internal override void Render(List<Action<Graphics, float>> ops, RectangleF r, object row)
        {
            Color c = ForeColor; var style = LineStyle; float w = LineWidth * 100f / 96f;
            ops.Add((g, k) =>
            {
                var q = S(r, k);
                using (var p = new Pen(c, w * k) { DashStyle = style }) g.DrawLine(p, q.Left, q.Y + q.Height / 2, q.Right, q.Y + q.Height / 2);
            });
        }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }
        internal override void Render(List<Action<Graphics, float>> ops, RectangleF r, object row)
        {
            base.Render(ops, r, row);
            Image img = Image;
            if (img == null) return;
            var mode = Sizing;
            ops.Add((g, k) =>
            {
                var q = S(r, k);
                if (mode == ImageSizeMode.StretchImage) { g.DrawImage(img, q); return; }
                float iw = img.Width * 100f * k / img.HorizontalResolution, ih = img.Height * 100f * k / img.VerticalResolution;
                if (mode == ImageSizeMode.ZoomImage || mode == ImageSizeMode.Squeeze && (iw > q.Width || ih > q.Height))
                {
                    float z = Math.Min(q.Width / iw, q.Height / ih); iw *= z; ih *= z;
                    g.DrawImage(img, q.X + (q.Width - iw) / 2, q.Y + (q.Height - ih) / 2, iw, ih);
                }
                else if (mode == ImageSizeMode.CenterImage) g.DrawImage(img, q.X + (q.Width - iw) / 2, q.Y + (q.Height - ih) / 2, iw, ih);
                else g.DrawImage(img, q, new RectangleF(0, 0, Math.Min(img.Width, q.Width * img.Width / iw), Math.Min(img.Height, q.Height * img.Height / ih)), GraphicsUnit.Pixel);
            });
        }
    }

    public class XRBarCode : XRControl
    {
        public BarCodeGeneratorBase Symbology { get; set; } = new EAN13Generator();
        public bool AutoModule { get; set; }
        public float Module { get; set; } = 2f;
        internal override void Render(List<Action<Graphics, float>> ops, RectangleF r, object row)
        {
            base.Render(ops, r, row);
            var p = Padding; float u = 100f / (p.Dpi > 0 ? p.Dpi : Dpi);
            var area = new RectangleF(r.X + p.Left * u, r.Y + p.Top * u, r.Width - (p.Left + p.Right) * u, r.Height - (p.Top + p.Bottom) * u);
            // Every barcode is drawn as EAN-13 here, whatever Symbology holds; DevExpress draws
            // the symbology that is set.
            string digits = EAN13Generator.Digits(Text), bars = EAN13Generator.Modules(digits);
            float m = AutoModule ? area.Width / bars.Length : ToInch100(Module);
            Font font = Font; Color fore = ForeColor;
            ops.Add((g, k) =>
            {
                var q = S(area, k); float mk = m * k;
                float textH = LineHeight(font) * k, barH = Math.Max(1, q.Height - textH);
                float x0 = q.X + Math.Max(0, (q.Width - mk * bars.Length) / 2);
                using (var b = new SolidBrush(fore))
                {
                    for (int i = 0; i < bars.Length; i++)
                        if (bars[i] == '1') g.FillRectangle(b, x0 + i * mk, q.Y, mk, barH);
                    float w = Width(digits, font) * k;
                    DrawAt(g, digits, font, b, q.X + (q.Width - w) / 2, q.Y + barH);
                }
            });
        }
    }

    /// <summary>A horizontal strip of the report; bands keep their controls in their own Dpi units.</summary>
    public class Band : XRControl
    {
        public override float HeightF { get; set; }
        public SubBandCollection SubBands { get; }
        public Band() { SubBands = new SubBandCollection(this); }
    }

    public class SubBandCollection : List<SubBand>
    {
        readonly Band owner;
        internal SubBandCollection(Band owner) { this.owner = owner; }
        public new void Add(SubBand b) { b.Parent = owner; base.Add(b); }
        public void AddRange(SubBand[] items) { foreach (var b in items) Add(b); }
    }

    public class SubBand : Band { }
    public class DetailBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class ReportFooterBand : Band { }
    public class PageFooterBand : Band { }
    public class GroupHeaderBand : Band { }

    public class BandCollection : List<Band>
    {
        readonly XRControl owner;
        internal BandCollection(XRControl owner) { this.owner = owner; }
        public new void Add(Band b) { b.Parent = owner; base.Add(b); }
        public void AddRange(Band[] items) { foreach (var b in items) Add(b); }
        public T Get<T>() where T : Band => this.OfType<T>().FirstOrDefault();
    }

    /// <summary>A report or a detail report: bands printed for each row of its data.</summary>
    public class XtraReportBase : Band
    {
        public XtraReportBase() { Bands = new BandCollection(this); }
        public BandCollection Bands { get; }
        public object DataSource { get; set; }
        public string DataMember { get; set; } = "";
    }

    public class DetailReportBand : XtraReportBase
    {
        public int Level { get; set; }
    }

    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        ReportUnit unit;
        public XtraReport() { Dpi = 100f; }
        public new Font Font { get => base.Font; set => base.Font = value; }
        public ReportUnit ReportUnit { get => unit; set { unit = value; Dpi = value == ReportUnit.TenthsOfAMillimeter ? 254f : value == ReportUnit.Pixels ? 96f : 100f; } }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public int PageWidth { get; set; } = 850;
        public int PageHeight { get; set; } = 1100;
        /// <summary>
        /// PaperKind is kept but never read; pages take PageWidth and PageHeight as they are,
        /// whereas setting PaperKind in DevExpress also sets the page size.
        /// </summary>
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public string PaperName { get; set; }
        public bool RollPaper { get; set; }
        public string PrinterName { get; set; } = "";
        public bool ShowPreviewMarginLines { get; set; } = true;
        public bool ShowPrintMarginsWarning { get; set; } = true;
        public bool ShowPrintStatusDialog { get; set; } = true;
        public string Version { get; set; }
        /// <summary>
        /// Styles added here are never applied to any control in this stub; DevExpress applies a
        /// sheet style to each control whose StyleName names it.
        /// </summary>
        public XRControlStyleSheet StyleSheet { get; } = new XRControlStyleSheet();
        public FormattingRuleCollection FormattingRuleSheet { get; } = new FormattingRuleCollection();
        public ComponentCollection ComponentStorage { get; } = new ComponentCollection();
        public PrintingSystem PrintingSystem { get; } = new PrintingSystem();
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>A layout file is the designer's own format, which this stand-in does not read: the report stays as it is.</summary>
        public void LoadLayout(string fileName) { }

        public new XRControl FindControl(string name, bool ignoreCase)
        {
            foreach (var b in Bands)
            {
                if (string.Equals(b.Name, name, ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal)) return b;
                var f = b is XtraReportBase d ? FindIn(d, name, ignoreCase) : b.FindControl(name, ignoreCase) ?? b.SubBands.Select(s => s.FindControl(name, ignoreCase)).FirstOrDefault(x => x != null);
                if (f != null) return f;
            }
            return null;
        }

        static XRControl FindIn(XtraReportBase d, string name, bool ic) => d.Bands.Select(b => b.FindControl(name, ic)).FirstOrDefault(x => x != null);

        /// <summary>Lays the report out with its present data: each page is a size (1/100 inch) and its drawing steps.</summary>
        internal List<ReportPage> CreatePages() => new ReportLayout(this).Run();
    }

    public class ComponentCollection : List<IComponent> { public void AddRange(IComponent[] c) => base.AddRange(c); }

    class ReportPage
    {
        public SizeF Size;
        public readonly List<Action<Graphics, float>> Ops = new List<Action<Graphics, float>>();
        /// <summary>Draws the page; k is device units per 1/100 inch (1 for a printer's Display unit).</summary>
        public void Draw(Graphics g, float k, float textScale = 1f)
        {
            XRControl.TextScale = textScale;
            try { foreach (var op in Ops) op(g, k); }
            finally { XRControl.TextScale = 1f; }
        }
    }

    static class ReportData
    {
        public static IEnumerable<object> Rows(object source, string member)
        {
            if (source is DataAccess.ObjectBinding.ObjectDataSource ods) source = ods.DataSource is Type ? new object[0] : ods.DataSource;
            if (source is BindingSource bs) source = bs.List;
            if (source is DataSet ds) source = ds.Tables.Count == 0 ? null : !string.IsNullOrEmpty(member) && ds.Tables.Contains(member) ? ds.Tables[member] : ds.Tables[0];
            else if (!string.IsNullOrEmpty(member) && source != null && !(source is IEnumerable)) source = Value(source, member);
            if (source is DataTable dt) source = dt.DefaultView;
            if (source is IListSource ls) source = ls.GetList();
            if (source == null) return new object[0];
            if (source is string || !(source is IEnumerable e)) return new[] { source };
            return e.Cast<object>().ToList();
        }

        public static object Value(object row, string path) => Data.Values.Get(row, path);

        public static string Format(object v, string format)
        {
            if (v == null) return "";
            if (string.IsNullOrEmpty(format)) return Convert.ToString(v);
            return format.Contains("{0") ? string.Format(format, v) : v is IFormattable f ? f.ToString(format, null) : v.ToString();
        }
    }

    /// <summary>Places the bands of a report on pages: margins, headers, detail rows with sub-bands and detail reports, footers.</summary>
    class ReportLayout
    {
        readonly XtraReport rep;
        readonly List<ReportPage> pages = new List<ReportPage>();
        readonly Graphics measure = Measure;
        [ThreadStatic] static Graphics measurer;
        internal static Graphics Measure => measurer ?? (measurer = Measurer());
        ReportPage page; float y, pageW, pageH, top, bottom, left, limit;
        object firstRow;

        public ReportLayout(XtraReport r)
        {
            rep = r;
            pageW = r.ToInch100(r.PageWidth); pageH = r.ToInch100(r.PageHeight);
            top = r.ToInch100(r.Margins.Top); bottom = r.ToInch100(r.Margins.Bottom); left = r.ToInch100(r.Margins.Left);
        }

        /// <summary>A graphics whose pixels are 1/100 inch, for measuring text.</summary>
        static Graphics Measurer() { var b = new Bitmap(1, 1); b.SetResolution(100, 100); return Graphics.FromImage(b); }

        public List<ReportPage> Run()
        {
            var rows = ReportData.Rows(rep.DataSource, rep.DataMember).ToList();
            firstRow = rows.FirstOrDefault();
            var footer = rep.Bands.Get<PageFooterBand>();
            limit = rep.RollPaper ? float.MaxValue : pageH - bottom - (footer != null && footer.Visible ? footer.ToInch100(footer.HeightF) : 0);
            NewPage();
            RunReport(rep, rows);
            EndPage();
            return pages;
        }

        void RunReport(XtraReportBase r, List<object> rows)
        {
            var first = rows.FirstOrDefault();
            XRControl.SummaryRows = rows;
            Put(r.Bands.Get<ReportHeaderBand>(), first);
            // Each group header is put once, before the detail rows, and bound to the first row;
            // rows are not grouped, whereas DevExpress sorts rows by a header's group fields and
            // repeats that header for each group.
            foreach (var gh in r.Bands.OfType<GroupHeaderBand>()) Put(gh, first);
            var detail = r.Bands.Get<DetailBand>();
            foreach (var row in (r is XtraReport && rows.Count == 0 && detail != null ? new List<object> { null } : rows))
            {
                Put(detail, row);
                foreach (var d in r.Bands.OfType<DetailReportBand>().OrderBy(d => d.Level))
                {
                    if (!d.Visible) continue;
                    var sub = d.DataSource != null ? ReportData.Rows(d.DataSource, d.DataMember).ToList() : ReportData.Rows(ReportData.Value(row, d.DataMember), null).ToList();
                    RunReport(d, sub);
                    XRControl.SummaryRows = rows;
                }
            }
            Put(r.Bands.Get<ReportFooterBand>(), rows.LastOrDefault());
        }

        void Put(Band b, object row)
        {
            if (b == null || !b.Bind(row)) return;
            float h = b.ToInch100(b.HeightF);
            float grow = b.Controls.Where(c => c.Bind(row)).Select(c => c.ToInch100(c.LocationFloat.Y) + c.Measure(measure)).DefaultIfEmpty(0).Max();
            h = Math.Max(h, grow);
            if (y + h > limit && y > top + 0.5f) { EndPage(); NewPage(); }
            RenderChildren(b, page.Ops, left, y, row, measure);
            y += h;
            foreach (var s in b.SubBands) Put(s, row);
        }

        /// <summary>Renders the visible children of c at (x, y); those below a grown control move down with it.</summary>
        internal static void RenderChildren(XRControl c, List<Action<Graphics, float>> ops, float x, float y, object row, Graphics measure)
        {
            var shifts = new List<(float bottom, float delta)>();
            foreach (var ch in c.Controls.OrderBy(k => k.LocationFloat.Y))
            {
                if (!ch.Bind(row)) continue;
                float cy = ch.ToInch100(ch.LocationFloat.Y), ch0 = ch.ToInch100(ch.HeightF);
                float shift = shifts.Where(s => cy >= s.bottom - 0.5f).Select(s => s.delta).DefaultIfEmpty(0).Max();
                float h = measure != null ? ch.Measure(measure) : ch0;
                if (h > ch0) shifts.Add((cy + ch0, h - ch0 + shift));
                ch.Render(ops, new RectangleF(x + ch.ToInch100(ch.LocationFloat.X), y + cy + shift, ch.ToInch100(ch.WidthF), h), row);
            }
        }

        void NewPage()
        {
            page = new ReportPage { Size = new SizeF(pageW, pageH) };
            pages.Add(page);
            var tm = rep.Bands.Get<TopMarginBand>();
            if (tm != null && tm.Bind(firstRow)) RenderChildren(tm, page.Ops, left, 0, firstRow, measure);
            y = top;
        }

        void EndPage()
        {
            var pf = rep.Bands.Get<PageFooterBand>();
            float fh = pf != null && pf.Bind(firstRow) ? pf.ToInch100(pf.HeightF) : 0;
            float fy = rep.RollPaper ? y : pageH - bottom - fh;
            if (fh > 0) RenderChildren(pf, page.Ops, left, fy, firstRow, measure);
            if (rep.RollPaper) page.Size = new SizeF(pageW, fy + fh + bottom);
            var bm = rep.Bands.Get<BottomMarginBand>();
            if (bm != null && bm.Bind(firstRow)) RenderChildren(bm, page.Ops, left, page.Size.Height - bottom, firstRow, measure);
        }
    }

    /// <summary>Shows a report's pages in a preview window and prints them to PrinterSettings.PrinterName.</summary>
    public class ReportPrintTool : IDisposable
    {
        readonly XtraReport report;
        public ReportPrintTool(XtraReport report)
        {
            this.report = report;
            if (!string.IsNullOrEmpty(report.PrinterName)) PrinterSettings.PrinterName = report.PrinterName;
        }
        public PrinterSettings PrinterSettings { get; } = new PrinterSettings();
        public PrintingSystem PrintingSystem => report.PrintingSystem;
        public XtraReport Report => report;

        public void Print() => Print(PrinterSettings.PrinterName);

        public void Print(string printerName)
        {
            var pages = report.CreatePages();
            int i = 0;
            using (var doc = new PrintDocument())
            {
                if (!string.IsNullOrEmpty(printerName)) doc.PrinterSettings.PrinterName = printerName;
                doc.PrinterSettings.Copies = PrinterSettings.Copies;
                doc.DocumentName = report.Name ?? report.GetType().Name;
                // ShowPrintStatusDialog and ShowPrintMarginsWarning are not read;
                // StandardPrintController prints without a status window, while DevExpress shows
                // its print status dialog when ShowPrintStatusDialog is true.
                doc.PrintController = new StandardPrintController();
                Action<PageSettings> size = ps =>
                {
                    var sz = pages.Count == 0 ? new SizeF(850, 1100) : pages[Math.Min(i, pages.Count - 1)].Size;
                    ps.PaperSize = new PaperSize(report.PaperName ?? "Custom", (int)Math.Ceiling(sz.Width), (int)Math.Ceiling(sz.Height));
                    ps.Margins = new Margins(0, 0, 0, 0);
                    ps.Landscape = false;
                };
                size(doc.DefaultPageSettings);
                doc.QueryPageSettings += (s, e) => size(e.PageSettings);
                doc.PrintPage += (s, e) =>
                {
                    if (pages.Count > 0) pages[i].Draw(e.Graphics, e.Graphics.PageUnit == GraphicsUnit.Display ? 1f : e.Graphics.DpiX / 100f, Type.GetType("Mono.Runtime") != null ? 0.75f : 1f);
                    i++;
                    e.HasMorePages = i < pages.Count;
                };
                doc.Print();
            }
            report.PrintingSystem.OnEndPrint();
        }

        public void ShowPreview() => PreviewForm().Show();
        public DialogResult ShowPreviewDialog() { using (var f = PreviewForm()) return f.ShowDialog(); }

        /// <summary>
        /// The preview is a plain form that stacks one image per page and has two buttons (print
        /// and close); it lacks the navigation, zoom and export tools of DevExpress's print
        /// preview.
        /// </summary>
        Form PreviewForm()
        {
            var pages = report.CreatePages();
            var f = new Form { Text = report.Name ?? report.GetType().Name, Width = 900, Height = 700, StartPosition = FormStartPosition.CenterScreen };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            foreach (var p in pages)
            {
                var bmp = new Bitmap(Math.Max(1, (int)(p.Size.Width * 0.96f)), Math.Max(1, (int)(p.Size.Height * 0.96f)));
                bmp.SetResolution(96, 96);
                using (var g = Graphics.FromImage(bmp)) { g.Clear(Color.White); g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias; p.Draw(g, 0.96f); }
                panel.Controls.Add(new PictureBox { Image = bmp, SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(10) });
            }
            var bar = new ToolStrip();
            bar.Items.Add("Yazdır", null, (s, e) => { using (var d = new PrintDialog { PrinterSettings = PrinterSettings, UseEXDialog = true }) if (d.ShowDialog(f) == DialogResult.OK) Print(); });
            bar.Items.Add("Kapat", null, (s, e) => f.Close());
            f.Controls.Add(panel);
            f.Controls.Add(bar);
            return f;
        }

        /// <summary>
        /// Releases nothing in this stub, while DevExpress's print tool disposes its printing
        /// system here.
        /// </summary>
        public void Dispose() { }
    }

    public static class XtraReportExtensions
    {
        public static void Print(this XtraReport report) { using (var t = new ReportPrintTool(report)) t.Print(); }
        public static void Print(this XtraReport report, string printerName) { using (var t = new ReportPrintTool(report)) t.Print(printerName); }
        public static void ShowPreview(this XtraReport report) => new ReportPrintTool(report).ShowPreview();
        public static DialogResult ShowPreviewDialog(this XtraReport report) { using (var t = new ReportPrintTool(report)) return t.ShowPreviewDialog(); }
    }
}
