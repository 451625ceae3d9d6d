// Stand-in for DevExpress.XtraLayout (LayoutControl with its groups and items), which is not served. The
// control places each item's control in the item's cell (scaled to the control's size), after the caption
// it paints on the item's left or top.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public int Left, Right, Top, Bottom;
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
    }
}

namespace DevExpress.XtraLayout
{
    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public string Name { get; set; }
        public string Text { get; set; } = "";
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Padding { get; set; } = new Utils.Padding(2);
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();

        /// <summary>Places the item in r; captions to draw are added to captions.</summary>
        internal abstract void Arrange(Rectangle r, List<(string text, Rectangle r, AppearanceObject a)> captions);
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Locations TextLocation { get; set; }
        public Size TextSize { get; set; }
        const int TextToControlDistance = 3;

        internal override void Arrange(Rectangle r, List<(string, Rectangle, AppearanceObject)> captions)
        {
            if (Control == null) return;
            var c = new Rectangle(r.X + Padding.Left, r.Y + Padding.Top, r.Width - Padding.Left - Padding.Right, r.Height - Padding.Top - Padding.Bottom);
            if (TextVisible && !string.IsNullOrEmpty(Text))
            {
                var ts = TextSize.IsEmpty ? TextRenderer.MeasureText(Text, Control.Font) : TextSize;
                if (TextLocation == Locations.Top)
                {
                    captions.Add((Text, new Rectangle(c.X, c.Y, c.Width, ts.Height), AppearanceItemCaption));
                    c = new Rectangle(c.X, c.Y + ts.Height + TextToControlDistance, c.Width, c.Height - ts.Height - TextToControlDistance);
                }
                else
                {
                    captions.Add((Text, new Rectangle(c.X, c.Y, ts.Width, Math.Min(c.Height, Control.Height)), AppearanceItemCaption));
                    c = new Rectangle(c.X + ts.Width + TextToControlDistance, c.Y, c.Width - ts.Width - TextToControlDistance, c.Height);
                }
            }
            bool fixedHeight = Control is TextBoxBase || Control is ComboBox || Control is DateTimePicker || Control is NumericUpDown;
            Control.Bounds = new Rectangle(c.X, c.Y, Math.Max(1, c.Width), fixedHeight ? Control.Height : Math.Max(1, c.Height));
        }
    }

    public class LayoutItems : List<BaseLayoutItem> { public void AddRange(BaseLayoutItem[] items) => base.AddRange(items); }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public LayoutControlGroup() { Padding = new Utils.Padding(10); }
        public LayoutItems Items { get; } = new LayoutItems();
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }

        internal override void Arrange(Rectangle r, List<(string, Rectangle, AppearanceObject)> captions)
        {
            int top = 0;
            if (GroupBordersVisible && TextVisible && !string.IsNullOrEmpty(Text)) { captions.Add((Text, new Rectangle(r.X + 4, r.Y, r.Width - 8, 18), AppearanceItemCaption)); top = 18; }
            var inner = new Rectangle(r.X + Padding.Left, r.Y + top + Padding.Top, r.Width - Padding.Left - Padding.Right, r.Height - top - Padding.Top - Padding.Bottom);
            int w = Math.Max(1, Items.Select(i => i.Location.X + i.Size.Width).DefaultIfEmpty(1).Max());
            int h = Math.Max(1, Items.Select(i => i.Location.Y + i.Size.Height).DefaultIfEmpty(1).Max());
            float sx = inner.Width / (float)w, sy = inner.Height / (float)h;
            if (sy > 1 && Items.All(i => !(i is LayoutControlGroup))) sy = 1;
            foreach (var i in Items)
                i.Arrange(new Rectangle(inner.X + (int)(i.Location.X * sx), inner.Y + (int)(i.Location.Y * sy), (int)(i.Size.Width * sx), (int)(i.Size.Height * sy)), captions);
        }
    }

    /// <summary>
    /// Only the rectangle is kept here; this stub has no customization form, while DevExpress's
    /// layout control offers one to end users for rearranging items at run time.
    /// </summary>
    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    /// <summary>Lays out Root's items over its client area and paints their captions.</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root; bool initializing;
        readonly List<(string text, Rectangle r, AppearanceObject a)> captions = new List<(string, Rectangle, AppearanceObject)>();
        public LayoutControl() { DoubleBuffered = true; }
        public LayoutControlGroup Root { get => root; set { root = value; PerformLayout(); } }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; PerformLayout(); }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (root == null || initializing) return;
            captions.Clear();
            root.Arrange(ClientRectangle, captions);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var (text, r, a) in captions)
                TextRenderer.DrawText(e.Graphics, text, a.Options.UseFont && a.Font != null ? a.Font : Font, r, a.Options.UseForeColor ? a.ForeColor : ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoClipping);
        }
    }
}
