// Stand-in for DevExpress.XtraEditors (forms, buttons, editors, labels), which is not served:
// each editor is the Windows Forms control that does the same work, with EditValue and Properties.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum RadioGroupItemsLayout { Default, Columns, Flow }

    /// <summary>What BarEditItem and the editors share: a value and its change event.</summary>
    internal interface IEditValue
    {
        object EditValue { get; set; }
        event EventHandler EditValueChanged;
    }

    public class XtraForm : Form
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            foreach (var a in new[] { Appearance, AppearanceHovered, AppearancePressed }) a.Changed += (s, e) => ApplyAppearance();
        }
        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get => TabStop; set { TabStop = value; SetStyle(ControlStyles.Selectable, value); } }
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public new ImageLocation ImageLocation
        {
            get => imageLocation;
            set
            {
                imageLocation = value;
                ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : value == ImageLocation.TopCenter ? ContentAlignment.TopCenter : value == ImageLocation.BottomCenter ? ContentAlignment.BottomCenter : ContentAlignment.MiddleCenter;
                TextImageRelation = value == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : value == ImageLocation.TopCenter ? TextImageRelation.ImageAboveText : value == ImageLocation.BottomCenter ? TextImageRelation.TextAboveImage : TextImageRelation.Overlay;
            }
        }
        ImageLocation imageLocation;

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseImage && Appearance.Image != null) Image = Appearance.Image;
            if (Appearance.Options.UseTextOptions)
                TextAlign = Appearance.TextOptions.HAlignment == HorzAlignment.Near ? ContentAlignment.MiddleLeft : Appearance.TextOptions.HAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            if (Appearance.Options.UseBackColor || Appearance.Options.UseBorderColor || AppearanceHovered.Options.UseBackColor || AppearancePressed.Options.UseBackColor)
            {
                FlatStyle = FlatStyle.Flat;
                var border = Appearance.Options.UseBorderColor ? Appearance.BorderColor : ControlPaint.Dark(BackColor);
                // A see-through border colour means no border (a flat button's border can't be transparent).
                FlatAppearance.BorderSize = border.A < 255 ? 0 : 1;
                if (border.A == 255) FlatAppearance.BorderColor = border;
                if (AppearanceHovered.Options.UseBackColor) FlatAppearance.MouseOverBackColor = AppearanceHovered.BackColor;
                if (AppearancePressed.Options.UseBackColor) FlatAppearance.MouseDownBackColor = AppearancePressed.BackColor;
            }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple;
            set => base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public class SeparatorControl : Control
    {
        public SeparatorControl() { Height = 20; SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        protected override void OnPaint(PaintEventArgs e)
        {
            using (var p = new Pen(Color.Silver)) e.Graphics.DrawLine(p, Padding.Left, Height / 2, Width - Padding.Right, Height / 2);
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl() { Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 50; }
        public RepositoryItem Properties { get; } = new RepositoryItem();
        public object EditValue { get; set; }
    }

    public class PictureEdit : PictureBox, IEditValue
    {
        object value;
        public PictureEdit() { SizeMode = PictureBoxSizeMode.Normal; Properties.Changed += (s, e) => ApplyProperties(); }
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
        public event EventHandler EditValueChanged;
        public object EditValue
        {
            get => value;
            set
            {
                this.value = value;
                if (value is Image img) Image = img;
                else if (value is byte[] b && b.Length > 0) { try { Image = Image.FromStream(new MemoryStream(b)); } catch (ArgumentException) { Image = null; } }
                else Image = null;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        void ApplyProperties()
        {
            Properties.Appearance.ApplyTo(this);
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            SizeMode = Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : Properties.SizeMode == PictureSizeMode.Zoom || Properties.SizeMode == PictureSizeMode.Squeeze ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal;
        }
    }

    /// <summary>A text box whose EditValue is the value last set or typed.</summary>
    public class TextEdit : TextBox, IEditValue
    {
        object value; bool setting;
        public TextEdit() : this(new RepositoryItemTextEdit()) { }
        internal TextEdit(RepositoryItemTextEdit properties)
        {
            Properties = properties;
            Properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }
        public RepositoryItemTextEdit Properties { get; }
        public object StyleController { get; set; }
        public event EventHandler EditValueChanged;
        public virtual object EditValue
        {
            get => value;
            set
            {
                this.value = value;
                setting = true;
                try { base.Text = Properties.DisplayFormat.Format(value); }
                finally { setting = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (setting) return;
            value = Text;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        protected void RaiseEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);
        void ApplyProperties()
        {
            ReadOnly = Properties.ReadOnly;
            CharacterCasing = Properties.CharacterCasing;
            if (Properties.MaxLength > 0) MaxLength = Properties.MaxLength;
            Properties.Appearance.ApplyTo(this);
            if (Properties.Appearance.Options.UseTextOptions)
                TextAlign = Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }
    }

    /// <summary>A drop-down list of Properties.DataSource rows showing DisplayMember, whose EditValue is the ValueMember.</summary>
    public class LookUpEdit : ComboBox, IEditValue
    {
        object value; bool setting;
        public LookUpEdit() : this(new RepositoryItemLookUpEdit()) { }
        internal LookUpEdit(RepositoryItemLookUpEdit properties)
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties = properties;
            Properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }
        public RepositoryItemLookUpEdit Properties { get; }
        public object StyleController { get; set; }
        public event EventHandler EditValueChanged;
        public object EditValue
        {
            get => value;
            set { this.value = value; Select(value); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        void ApplyProperties()
        {
            setting = true;
            try
            {
                DisplayMember = Properties.DisplayMember ?? "";
                ValueMember = Properties.ValueMember ?? "";
                DataSource = Properties.DataSource is IList || Properties.DataSource is IListSource ? Properties.DataSource : Properties.DataSource is IEnumerable en ? en.Cast<object>().ToList() : null;
                Enabled = !Properties.ReadOnly && base.Enabled;
            }
            finally { setting = false; }
            Select(value);
        }

        void Select(object v)
        {
            setting = true;
            try
            {
                int idx = -1;
                if (v != null && v != DBNull.Value)
                    for (int i = 0; i < Items.Count && idx < 0; i++)
                    {
                        object iv = string.IsNullOrEmpty(ValueMember) ? Items[i] : FilterItemOnProperty(Items[i], ValueMember);
                        if (Equals(iv, v) || iv != null && Convert.ToString(iv) == Convert.ToString(v)) idx = i;
                    }
                SelectedIndex = idx;
            }
            finally { setting = false; }
        }

        protected override void OnBindingContextChanged(EventArgs e) { base.OnBindingContextChanged(e); Select(value); }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (setting || SelectedIndex < 0) return;
            value = string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string Text { get => SelectedIndex < 0 ? Properties.NullText : base.Text; set => base.Text = value; }
    }

    /// <summary>A date picker whose EditValue is a DateTime (or null when nothing is set).</summary>
    public class DateEdit : DateTimePicker, IEditValue
    {
        object value; bool setting;
        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        internal DateEdit(RepositoryItemDateEdit properties)
        {
            Properties = properties;
            Properties.Changed += (s, e) => ApplyProperties();
            ApplyProperties();
        }
        public RepositoryItemDateEdit Properties { get; }
        public object StyleController { get; set; }
        public event EventHandler EditValueChanged;
        public object EditValue
        {
            get => value;
            set
            {
                this.value = value is string s && DateTime.TryParse(s, out var d) ? d : value;
                setting = true;
                try { if (this.value is DateTime dt) Value = dt < MinDate ? MinDate : dt > MaxDate ? MaxDate : dt; }
                finally { setting = false; }
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            if (setting) return;
            value = Value;
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
        void ApplyProperties()
        {
            string f = Properties.Mask.UseMaskAsDisplayFormat && !string.IsNullOrEmpty(Properties.Mask.EditMask) ? Properties.Mask.EditMask : Properties.DisplayFormat.FormatString;
            if (!string.IsNullOrEmpty(f)) { Format = DateTimePickerFormat.Custom; CustomFormat = f == "d" ? "dd.MM.yyyy" : f == "g" ? "dd.MM.yyyy HH:mm" : f == "G" ? "dd.MM.yyyy HH:mm:ss" : f; }
            if (Properties.MinValue > DateTimePicker.MinimumDateTime) MinDate = Properties.MinValue;
            if (Properties.MaxValue > DateTimePicker.MinimumDateTime && Properties.MaxValue < DateTimePicker.MaximumDateTime) MaxDate = Properties.MaxValue;
            Enabled = !Properties.ReadOnly;
        }
    }

    public class SpinEdit : NumericUpDown, IEditValue
    {
        bool setting;
        public SpinEdit() : this(new RepositoryItemSpinEdit()) { }
        internal SpinEdit(RepositoryItemSpinEdit p)
        {
            Properties = p; Properties.Changed += (s, e) => Apply(); Apply();
        }
        public RepositoryItemSpinEdit Properties { get; }
        public event EventHandler EditValueChanged;
        public object EditValue { get => Value; set { setting = true; try { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value ?? 0m))); } finally { setting = false; } EditValueChanged?.Invoke(this, EventArgs.Empty); } }
        protected override void OnValueChanged(EventArgs e) { base.OnValueChanged(e); if (!setting) EditValueChanged?.Invoke(this, EventArgs.Empty); }
        void Apply()
        {
            Minimum = Properties.MinValue; Maximum = Properties.MaxValue > Properties.MinValue ? Properties.MaxValue : decimal.MaxValue;
            ReadOnly = Properties.ReadOnly;
        }
    }

    public class CheckEdit : CheckBox, IEditValue
    {
        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }
        internal CheckEdit(RepositoryItemCheckEdit p) { Properties = p; Properties.Changed += (s, e) => Apply(); Apply(); }
        public RepositoryItemCheckEdit Properties { get; }
        public object StyleController { get; set; }
        public event EventHandler EditValueChanged;
        public object EditValue { get => Checked; set => Checked = value is bool b ? b : value != null && value != DBNull.Value && Convert.ToBoolean(value); }
        protected override void OnCheckedChanged(EventArgs e) { base.OnCheckedChanged(e); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        void Apply() { if (Properties.Caption != null) Text = Properties.Caption; Enabled = !Properties.ReadOnly; Properties.Appearance.ApplyTo(this); }
    }

    /// <summary>Radio buttons from Properties.Items, side by side; EditValue is the chosen item's Value.</summary>
    public class RadioGroup : Panel, IEditValue
    {
        int selected = -1; bool building;
        public RadioGroup() : this(new RepositoryItemRadioGroup()) { }
        internal RadioGroup(RepositoryItemRadioGroup p)
        {
            Properties = p;
            Properties.Changed += (s, e) => Build();
            Properties.Items.Changed += (s, e) => Build();
            Build();
        }
        public RepositoryItemRadioGroup Properties { get; }
        public object StyleController { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;
        public int SelectedIndex
        {
            get => selected;
            set
            {
                if (value < -1 || value >= Properties.Items.Count || value == selected) return;
                selected = value;
                building = true;
                try { for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value; }
                finally { building = false; }
                SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public object EditValue
        {
            get => selected >= 0 && selected < Properties.Items.Count ? Properties.Items[selected].Value : null;
            set
            {
                int i = Properties.Items.FindIndex(it => Equals(it.Value, value) || it.Value != null && value != null && Convert.ToString(it.Value) == Convert.ToString(value));
                SelectedIndex = i;
            }
        }
        void Build()
        {
            building = true;
            try
            {
                Properties.Appearance.ApplyTo(this);
                Controls.Clear();
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    int k = i;
                    var rb = new RadioButton { Text = Properties.Items[i].Description, Checked = i == selected, Enabled = Properties.Items[i].Enabled && !Properties.ReadOnly };
                    rb.CheckedChanged += (s, e) => { if (!building && rb.Checked) SelectedIndex = k; };
                    Controls.Add(rb);
                }
            }
            finally { building = false; }
            PerformLayout();
        }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int n = Controls.Count, cols = Properties.Columns > 0 ? Properties.Columns : n;
            if (n == 0) return;
            if (Properties.ItemsLayout == RadioGroupItemsLayout.Flow)
            {
                int x = 3;
                foreach (Control c in Controls) { int cw = TextRenderer.MeasureText(c.Text, c.Font).Width + 22; c.Bounds = new Rectangle(x, (Height - c.Height) / 2, cw, c.Height); x += cw + 4; }
                return;
            }
            int rows = (n + cols - 1) / cols, w = Math.Max(1, (Width - 4) / cols), h = Math.Max(1, (Height - 4) / rows);
            for (int i = 0; i < n; i++) Controls[i].Bounds = new Rectangle(2 + i % cols * w, 2 + i / cols * h, w, h);
        }
    }
}
