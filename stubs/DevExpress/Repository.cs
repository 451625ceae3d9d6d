// Stand-in for DevExpress.XtraEditors.Repository, .Controls and .Mask (the Properties objects of the editors,
// the in-place editors of grids and bars, editor buttons and editor events), which are not served.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Simple, Regular, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Glyph, Combo, DropDown, Search, Clear }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum ExceptionMode { Default, DisplayError, ThrowException, Ignore, NoAction }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency)
        { Kind = kind; Caption = caption; Enabled = enabled; Visible = visible; Image = image; Tag = tag; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
    }

    public class EditorButtonCollection : List<EditorButton> { public void AddRange(EditorButton[] b) => base.AddRange(b); }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        internal event EventHandler Changed;
        public void AddRange(RadioGroupItem[] items) { base.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Add(RadioGroupItem item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ComboBoxItemCollection : List<object>
    {
        internal event EventHandler Changed;
        public void AddRange(object[] items) { base.AddRange(items); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Add(object item) { base.Add(item); Changed?.Invoke(this, EventArgs.Empty); }
        public new void Clear() { base.Clear(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value) { ErrorText = errorText; Value = value; }
        public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.DisplayError;
        public string ErrorText { get; set; }
        public string WindowCaption { get; set; } = "Error";
        public object Value { get; }
    }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; EndInit and setters tell the editor to apply them.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly, initializing; BorderStyles border;
        internal event EventHandler Changed;
        public RepositoryItem() { Appearance.Changed += (s, e) => OnChanged(); }
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool AllowFocused { get; set; } = true;
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get => readOnly; set { readOnly = value; OnChanged(); } }
        public BorderStyles BorderStyle { get => border; set { border = value; OnChanged(); } }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public event EventHandler EditValueChanged;
        public event EventHandler Click;
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);
        public void BeginInit() { initializing = true; }
        public void EndInit() { initializing = false; OnChanged(); }
        protected internal void OnChanged() { if (!initializing) Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>The editor this item describes, for a bar or a grid cell.</summary>
        internal virtual Control CreateEditor() => new TextEdit(this as RepositoryItemTextEdit ?? new RepositoryItemTextEdit());
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureSizeMode size = PictureSizeMode.Clip;
        public bool ShowMenu { get; set; } = true;
        public PictureSizeMode SizeMode { get => size; set { size = value; OnChanged(); } }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        CharacterCasing casing;
        public string NullText { get; set; } = "";
        public MaskProperties Mask { get; } = new MaskProperties();
        public CharacterCasing CharacterCasing { get => casing; set { casing = value; OnChanged(); } }
        public int MaxLength { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, EditorButton b) => ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(b));
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        object source; string display, value;
        public object DataSource { get => source; set { source = value; OnChanged(); } }
        public string DisplayMember { get => display; set { display = value; OnChanged(); } }
        public string ValueMember { get => value; set { this.value = value; OnChanged(); } }
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public BestFitMode BestFitMode { get; set; }
        internal override Control CreateEditor() => new LookUpEdit(this);
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public DefaultBoolean AllowNullInput { get; set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        internal override Control CreateEditor() => new DateEdit(this);
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public bool AllowMouseWheel { get; set; } = true;
        public DefaultBoolean AllowNullInput { get; set; }
        internal override Control CreateEditor() => new SpinEdit(this);
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }
        internal override Control CreateEditor() => new CheckEdit(this);
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        RadioGroupItemsLayout layout;
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public RadioGroupItemsLayout ItemsLayout { get => layout; set { layout = value; OnChanged(); } }
        public int Columns { get; set; }
        internal override Control CreateEditor() => new RadioGroup(this);
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) => base.AddRange(items);
    }
}
