// Stand-in for DevExpress.XtraGrid (GridControl, GridView, columns, summaries, grid events), which is not
// served. GridControl hosts a DataGridView bound to its DataSource; its GridView builds the DataGridView's
// columns from the GridColumns (FieldName, caption, visibility, format, in-place editor), draws the column
// summaries in a footer, and maps focused row, cell values and events onto the DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object SummaryValue { get; internal set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) => base.AddRange(items);
    }

    public class ViewCollection : List<BaseView> { public void AddRange(BaseView[] v) => base.AddRange(v); }

    /// <summary>The grid control: a DataGridView showing DataSource through MainView, with a summary footer.</summary>
    public class GridControl : Panel, ISupportInitialize
    {
        internal readonly DataGridView Grid = new DataGridView();
        internal readonly Panel Footer = new Panel { Dock = DockStyle.Bottom, Height = 22, Visible = false };
        BaseView mainView; object dataSource;
        internal const int InvalidRowHandle = int.MinValue;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.AutoGenerateColumns = false;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.RowHeadersWidth = 24;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.BackgroundColor = SystemColors.Window;
            Grid.BorderStyle = BorderStyle.None;
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.DoubleClick += (s, e) => OnDoubleClick(e);
            Grid.Click += (s, e) => OnClick(e);
            Grid.KeyDown += (s, e) => OnKeyDown(e);
            Grid.KeyUp += (s, e) => OnKeyUp(e);
            Grid.KeyPress += (s, e) => OnKeyPress(e);
            Grid.MouseDown += (s, e) => OnMouseDown(e);
            Grid.MouseUp += (s, e) => OnMouseUp(e);
            Footer.Paint += (s, e) => (mainView as GridView)?.PaintFooter(e.Graphics);
            Grid.ColumnWidthChanged += (s, e) => Footer.Invalidate();
            Grid.Scroll += (s, e) => Footer.Invalidate();
            Controls.Add(Grid);
            Controls.Add(Footer);
        }

        public BaseView MainView
        {
            get => mainView;
            set { mainView = value; if (value != null) { value.GridControl = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); value.Attach(); } }
        }
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public object MenuManager { get; set; }

        public object DataSource
        {
            get => dataSource;
            set { dataSource = value; Bind(); }
        }

        void Bind()
        {
            mainView?.BeforeBind();
            Grid.DataSource = dataSource is DataSet ds && ds.Tables.Count > 0 ? ds.Tables[0] : dataSource;
            mainView?.AfterBind();
        }

        public override void Refresh() { (Grid.DataSource is BindingSource bs ? (CurrencyManager)bs.CurrencyManager : BindingContext != null && Grid.DataSource != null ? (CurrencyManager)BindingContext[Grid.DataSource, Grid.DataMember] : null)?.Refresh(); base.Refresh(); }

        protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); Grid.ContextMenuStrip = ContextMenuStrip; }
        public new bool Focus() => Grid.Focus();
        public void BeginInit() { }
        public void EndInit() { mainView?.Attach(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        internal event EventHandler Changed;
        bool allowEdit = true, readOnly, allowFocus = true;
        public bool AllowEdit { get => allowEdit; set { allowEdit = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool AllowFocus { get => allowFocus; set { allowFocus = value; Changed?.Invoke(this, EventArgs.Empty); } }
        /// <summary>
        /// Ignored by this stub, like the view's AllowCellMerge. DevExpress uses this per-column
        /// flag to allow or forbid merging cells with equal values.
        /// </summary>
        public DefaultBoolean AllowMerge { get; set; }
    }

    /// <summary>One grid column: the field it shows, its caption, place, format and in-place editor.</summary>
    public class GridColumn : Component
    {
        string caption, fieldName = ""; bool visible; int visibleIndex = -1, width = 75; RepositoryItem edit;
        internal event EventHandler Changed;
        public GridColumn()
        {
            OptionsColumn.Changed += (s, e) => OnChanged();
            AppearanceCell.Changed += (s, e) => OnChanged();
        }
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public string Name { get; set; }
        public string Caption { get => caption ?? Regex.Replace(fieldName ?? "", "(?<=[a-zçğıöşü0-9])(?=[A-ZÇĞİÖŞÜ])", " "); set { caption = value; OnChanged(); } }
        public string FieldName { get => fieldName; set { fieldName = value ?? ""; OnChanged(); } }
        public bool Visible
        {
            get => visible;
            set { visible = value; if (!value) visibleIndex = -1; else if (visibleIndex < 0) visibleIndex = int.MaxValue; OnChanged(); }
        }
        public int VisibleIndex
        {
            get => visibleIndex;
            set { visibleIndex = value; visible = value >= 0; OnChanged(); }
        }
        public int Width { get => width; set { width = value; OnChanged(); } }
        internal void SetWidth(int w) => width = w;
        public RepositoryItem ColumnEdit
        {
            get => edit;
            set { if (edit != null) edit.Changed -= OnEditChanged; edit = value; if (edit != null) edit.Changed += OnEditChanged; OnChanged(); }
        }
        void OnEditChanged(object s, EventArgs e) => OnChanged();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public XtraGrid.GridColumnSummaryItemCollection Summary { get; } = new XtraGrid.GridColumnSummaryItemCollection();
        /// <summary>
        /// Stored only: the column still binds to FieldName and shows whatever the data source
        /// holds there. In DevExpress, setting a type other than Bound makes the column unbound,
        /// with values supplied by the view's unbound-data event.
        /// </summary>
        public UnboundColumnType UnboundType { get; set; }
        public object Tag { get; set; }
        public ColumnView View { get; internal set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }
        public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName) ?? this.FirstOrDefault(c => c.Name == fieldName);
        public new void Add(GridColumn c) { Hook(c); base.Add(c); view.ColumnsChanged(); }
        public void AddRange(GridColumn[] cols) { foreach (var c in cols) { Hook(c); base.Add(c); } view.ColumnsChanged(); }
        public new void Clear() { base.Clear(); view.ColumnsChanged(); }
        void Hook(GridColumn c) { c.View = view; c.Changed += (s, e) => view.ColumnsChanged(); }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { Attach(); }
        internal virtual void Attach() { }
        internal virtual void BeforeBind() { }
        internal virtual void AfterBind() { }
    }

    /// <summary>A view of rows and columns over the grid's DataGridView. Row handles are the DataGridView's row indexes.</summary>
    public abstract class ColumnView : BaseView
    {
        bool attached, building, hideEditor; int lastCount = -1;
        protected ColumnView() { Columns = new GridColumnCollection(this); }
        public GridColumnCollection Columns { get; }
        // Only the grid's main view shows rows; another view in its ViewCollection leaves the grid alone.
        internal DataGridView Grid => GridControl?.MainView == this ? GridControl.Grid : null;

        public event CellValueChangedEventHandler CellValueChanged;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event InvalidValueExceptionEventHandler InvalidValueException;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;
        public event EventHandler RowCountChanged;
        public event MouseEventHandler MouseDown, MouseMove, MouseUp;

        internal override void Attach()
        {
            if (Grid == null) return;
            if (!attached)
            {
                attached = true;
                var g = Grid;
                g.DoubleClick += (s, e) => { if (HitRow(g)) DoubleClick?.Invoke(this, e); };
                g.Click += (s, e) => Click?.Invoke(this, e);
                g.KeyDown += (s, e) => KeyDown?.Invoke(this, e);
                g.MouseDown += (s, e) => MouseDown?.Invoke(this, DXMouseEventArgs.GetMouseArgs(e));
                g.MouseMove += (s, e) => MouseMove?.Invoke(this, DXMouseEventArgs.GetMouseArgs(e));
                g.MouseUp += (s, e) => { var a = DXMouseEventArgs.GetMouseArgs(e); MouseUp?.Invoke(this, a); OnMouseUp(a); };
                g.CellValueChanged += (s, e) => { if (!building && e.RowIndex >= 0) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, ColumnOf(g.Columns[e.ColumnIndex]), g[e.ColumnIndex, e.RowIndex].Value)); };
                g.CurrentCellDirtyStateChanged += (s, e) => { if (g.CurrentCell is DataGridViewCheckBoxCell || g.CurrentCell is DataGridViewComboBoxCell) g.CommitEdit(DataGridViewDataErrorContexts.Commit); };
                g.CellValidating += OnCellValidating;
                g.CellFormatting += OnCellFormatting;
                g.CellContentClick += OnCellContentClick;
                g.RowsAdded += (s, e) => CountChanged();
                g.RowsRemoved += (s, e) => CountChanged();
                g.DataBindingComplete += (s, e) => { CountChanged(); GridControl.Footer.Invalidate(); };
            }
            ColumnsChanged();
        }

        static bool HitRow(DataGridView g) { var p = g.PointToClient(Control.MousePosition); var h = g.HitTest(p.X, p.Y); return h.RowIndex >= 0 || h.Type == DataGridViewHitTestType.None && g.CurrentRow != null; }

        void CountChanged()
        {
            int n = RowCount;
            if (n != lastCount) { lastCount = n; RowCountChanged?.Invoke(this, EventArgs.Empty); }
            GridControl?.Footer.Invalidate();
        }

        internal override void BeforeBind() { building = true; }
        internal override void AfterBind()
        {
            building = false;
            if (Columns.Count == 0 && Grid?.DataSource != null) PopulateColumns();
            ColumnsChanged();
            CountChanged();
        }

        /// <summary>Creates a visible column for each field of the data source.</summary>
        internal void PopulateColumns()
        {
            var g = Grid; if (g == null) return;
            PropertyDescriptorCollection props = null;
            var cm = g.BindingContext != null && g.DataSource != null ? g.BindingContext[g.DataSource, g.DataMember] as CurrencyManager : null;
            if (cm != null) props = cm.GetItemProperties();
            else if (Values.List(GridControl.DataSource) is ITypedList tl) props = tl.GetItemProperties(null);
            if (props == null) return;
            int i = 0;
            var cols = new List<GridColumn>();
            foreach (PropertyDescriptor p in props) if (!typeof(IList).IsAssignableFrom(p.PropertyType) || p.PropertyType == typeof(byte[])) cols.Add(new GridColumn { FieldName = p.Name, Name = "col" + p.Name, VisibleIndex = i++ });
            Columns.AddRange(cols.ToArray());
        }

        internal DataGridViewColumn Column(GridColumn c) => Grid?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Tag == c);
        internal GridColumn ColumnOf(DataGridViewColumn c) => c?.Tag as GridColumn;
        protected virtual bool Editable => true;

        /// <summary>Rebuilds the DataGridView's columns from the visible GridColumns.</summary>
        internal void ColumnsChanged()
        {
            var g = Grid; if (g == null || building) return;
            building = true;
            try
            {
                var keep = g.CurrentCell == null ? -1 : g.CurrentCell.RowIndex;
                g.Columns.Clear();
                foreach (var c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
                {
                    DataGridViewColumn dc;
                    switch (c.ColumnEdit)
                    {
                        case RepositoryItemLookUpEdit lu:
                            var cb = new DataGridViewComboBoxColumn { DisplayMember = lu.DisplayMember ?? "", ValueMember = lu.ValueMember ?? "", DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat };
                            if (lu.DataSource != null) cb.DataSource = Values.List(lu.DataSource);
                            dc = cb; break;
                        case RepositoryItemComboBox co:
                            var cc = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat };
                            cc.Items.AddRange(co.Items.ToArray()); dc = cc; break;
                        case RepositoryItemCheckEdit _: dc = new DataGridViewCheckBoxColumn(); break;
                        case RepositoryItemButtonEdit be when be.TextEditStyle == TextEditStyles.HideTextEditor:
                            var b = be.Buttons.FirstOrDefault();
                            dc = b?.Image != null ? (DataGridViewColumn)new DataGridViewImageColumn { Image = b.Image, ImageLayout = DataGridViewImageCellLayout.Normal } : new DataGridViewButtonColumn { Text = b?.Caption ?? "...", UseColumnTextForButtonValue = true };
                            break;
                        default:
                            dc = typeof(Image).IsAssignableFrom(FieldType(c.FieldName) ?? typeof(object)) ? new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom } : (DataGridViewColumn)new DataGridViewTextBoxColumn(); break;
                    }
                    dc.Tag = c;
                    dc.Name = c.Name ?? c.FieldName;
                    dc.DataPropertyName = c.FieldName;
                    dc.HeaderText = c.Caption;
                    dc.Width = c.Width;
                    dc.ReadOnly = !Editable || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly;
                    if (c.AppearanceCell.Options.UseBackColor) dc.DefaultCellStyle.BackColor = c.AppearanceCell.BackColor;
                    if (c.AppearanceCell.Options.UseForeColor) dc.DefaultCellStyle.ForeColor = c.AppearanceCell.ForeColor;
                    if (c.AppearanceCell.Options.UseFont) dc.DefaultCellStyle.Font = c.AppearanceCell.Font;
                    g.Columns.Add(dc);
                }
                ApplyView(g);
                if (keep >= 0 && keep < g.Rows.Count && g.Columns.Count > 0 && g.Columns.Cast<DataGridViewColumn>().Any(x => x.Visible)) g.CurrentCell = g.Rows[keep].Cells.Cast<DataGridViewCell>().First(x => x.Visible);
            }
            finally { building = false; }
            GridControl.Footer.Invalidate();
        }

        Type FieldType(string field)
        {
            var l = Values.List(GridControl?.DataSource);
            if (l is ITypedList tl) return tl.GetItemProperties(null)[field]?.PropertyType;
            return l.Count > 0 ? TypeDescriptor.GetProperties(l[0])[field]?.PropertyType : null;
        }

        internal virtual void ApplyView(DataGridView g) { }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var c = ColumnOf(Grid.Columns[e.ColumnIndex]);
            if (c == null || e.RowIndex < 0) return;
            if (!string.IsNullOrEmpty(c.DisplayFormat.FormatString) && e.Value != null && e.Value != DBNull.Value && !(e.Value is Image))
            {
                e.Value = c.DisplayFormat.Format(e.Value);
                e.FormattingApplied = true;
            }
            OnRowCellStyle(e.RowIndex, c, e.CellStyle);
        }

        internal virtual void OnRowCellStyle(int row, GridColumn c, DataGridViewCellStyle style) { }
        internal virtual void OnMouseUp(DXMouseEventArgs e) { }

        void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var c = e.ColumnIndex >= 0 ? ColumnOf(Grid.Columns[e.ColumnIndex]) : null;
            if (e.RowIndex < 0 || !(c?.ColumnEdit is RepositoryItemButtonEdit be)) return;
            Grid.CurrentCell = Grid[e.ColumnIndex, e.RowIndex];
            be.RaiseButtonClick(this, be.Buttons.FirstOrDefault() ?? new EditorButton());
            be.RaiseClick(this);
        }

        void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            var g = Grid;
            if (building || !g.IsCurrentCellInEditMode || !g.IsCurrentCellDirty || ValidatingEditor == null) return;
            var args = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor(this, args);
            if (args.Valid) return;
            var inv = new InvalidValueExceptionEventArgs(string.IsNullOrEmpty(args.ErrorText) ? "Invalid value" : args.ErrorText, args.Value);
            hideEditor = false;
            InvalidValueException?.Invoke(this, inv);
            if (inv.ExceptionMode == ExceptionMode.DisplayError) MessageBox.Show(GridControl.FindForm(), inv.ErrorText, inv.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (hideEditor || inv.ExceptionMode == ExceptionMode.Ignore) g.CancelEdit();
            else e.Cancel = true;
        }

        public int RowCount => Grid?.Rows.Count ?? 0;

        public int FocusedRowHandle
        {
            get => Grid?.CurrentCell?.RowIndex ?? GridControl.InvalidRowHandle;
            set
            {
                var g = Grid;
                if (g == null || value < 0 || value >= g.Rows.Count) return;
                var cell = g.CurrentCell != null && g.CurrentCell.ColumnIndex >= 0 ? g[g.CurrentCell.ColumnIndex, value] : g.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(x => x.Visible);
                if (cell != null) g.CurrentCell = cell;
                g.ClearSelection(); g.Rows[value].Selected = true;
            }
        }

        public GridColumn FocusedColumn
        {
            get => Grid?.CurrentCell == null ? null : ColumnOf(Grid.Columns[Grid.CurrentCell.ColumnIndex]);
            set { var dc = value == null ? null : Column(value); if (dc != null && Grid.CurrentCell != null) Grid.CurrentCell = Grid[dc.Index, Grid.CurrentCell.RowIndex]; }
        }

        public bool IsFirstRow => FocusedRowHandle == 0;
        public bool IsLastRow => FocusedRowHandle == RowCount - 1;
        public void MoveNext() { if (FocusedRowHandle < RowCount - 1) FocusedRowHandle++; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle--; }
        internal bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount;

        /// <summary>The data row (list item, DataRowView) shown at a row handle.</summary>

        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            if (!IsValidRowHandle(rowHandle)) return null;
            var item = Grid.Rows[rowHandle].DataBoundItem;
            if (item != null) return Values.Get(item, fieldName);
            var dc = Grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.DataPropertyName == fieldName || x.Name == fieldName);
            return dc == null ? null : Grid[dc.Index, rowHandle].Value;
        }
        public object GetRowCellValue(int rowHandle, GridColumn column) => column == null ? null : GetRowCellValue(rowHandle, column.FieldName);
        public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);
        public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);

        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            var v = GetRowCellValue(rowHandle, column);
            if (column?.ColumnEdit is RepositoryItemLookUpEdit lu && !string.IsNullOrEmpty(lu.ValueMember))
                foreach (var o in Values.List(lu.DataSource))
                    if (Equals(Values.Get(o, lu.ValueMember), v)) return Convert.ToString(Values.Get(o, lu.DisplayMember));
            // A bool shows through a check editor (its own or the default one), whose text is Checked/Unchecked.
            if (v is bool b && (column.ColumnEdit == null || column.ColumnEdit is RepositoryItemCheckEdit)) return b ? "Checked" : "Unchecked";
            return column == null ? "" : column.DisplayFormat.Format(v);
        }
        public string GetRowCellDisplayText(int rowHandle, string fieldName) => GetRowCellDisplayText(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName });

        /// <summary>Writes the value into the data row, shows it and raises CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsValidRowHandle(rowHandle) || column == null) return;
            var item = Grid.Rows[rowHandle].DataBoundItem;
            if (item != null) Values.Set(item, column.FieldName, value);
            else if (Column(column) is DataGridViewColumn dc) Grid[dc.Index, rowHandle].Value = value;
            Grid.InvalidateRow(rowHandle);
            GridControl.Footer.Invalidate();
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }
        public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value);

        /// <summary>Removes the row from the data source.</summary>
        public void DeleteRow(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle)) return;
            var g = Grid;
            var cm = g.BindingContext[g.DataSource, g.DataMember] as CurrencyManager;
            var list = cm?.List;
            if (list is IBindingList bl && bl.AllowRemove) cm.RemoveAt(rowHandle);
            else if (list != null && !list.IsFixedSize && !list.IsReadOnly) { list.RemoveAt(rowHandle); cm.Refresh(); }
            CountChanged();
        }
        public void DeleteSelectedRows() { foreach (var h in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(h); }
        internal int[] GetSelectedRows() => Grid == null ? new int[0] : Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Concat(Grid.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex)).Distinct().OrderBy(i => i).ToArray();
        /// <summary>
        /// Turns on the grid's MultiSelect before selecting. DevExpress instead selects all rows
        /// only when the view's multi-select option is already on, and does nothing otherwise.
        /// </summary>
        public void SelectAll() { if (Grid != null) { Grid.MultiSelect = true; Grid.SelectAll(); } }

        public void HideEditor() { hideEditor = true; Grid?.CancelEdit(); Grid?.EndEdit(); }
        public void CloseEditor() { Grid?.EndEdit(); }
        public void BestFitColumns()
        {
            if (Grid == null) return;
            foreach (DataGridViewColumn c in Grid.Columns) ColumnOf(c)?.SetWidth(Math.Max(40, c.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true)));
            FitColumns();
            GridControl.Footer.Invalidate();
        }

        /// <summary>Shares the grid's width among the columns in proportion to their widths, as the view's automatic column width does.</summary>
        internal void FitColumns()
        {
            var g = Grid; if (g == null || g.Columns.Count == 0) return;
            int avail = g.ClientSize.Width - (g.RowHeadersVisible ? g.RowHeadersWidth : 0) - (g.Controls.OfType<VScrollBar>().Any(v => v.Visible) ? SystemInformation.VerticalScrollBarWidth : 0) - 3;
            var cols = g.Columns.Cast<DataGridViewColumn>().ToList();
            float total = cols.Sum(c => (float)(ColumnOf(c)?.Width ?? c.Width));
            if (avail <= cols.Count * 20 || total <= 0) return;
            foreach (var c in cols) c.Width = Math.Max(20, (int)((ColumnOf(c)?.Width ?? c.Width) * avail / total));
        }

        /// <summary>Writes each column's place and width as XML.</summary>
        public void SaveLayoutToStream(System.IO.Stream stream)
        {
            // Only FieldName, VisibleIndex and width are written, in this stub's own small XML
            // shape. DevExpress saves the whole view layout in its own format, so layout files
            // from one cannot be read by the other.
            new System.Xml.Linq.XElement("Layout", Columns.Select(c => new System.Xml.Linq.XElement("Column",
                new System.Xml.Linq.XAttribute("FieldName", c.FieldName), new System.Xml.Linq.XAttribute("VisibleIndex", c.VisibleIndex),
                new System.Xml.Linq.XAttribute("Width", Column(c)?.Width ?? c.Width)))).Save(stream);
        }

        /// <summary>Applies a layout written by SaveLayoutToStream; columns it doesn't name stay as they are.</summary>
        public void RestoreLayoutFromStream(System.IO.Stream stream)
        {
            var layout = System.Xml.Linq.XElement.Load(stream);
            building = true;
            try
            {
                foreach (var e in layout.Elements("Column"))
                    if (Columns.FirstOrDefault(c => c.FieldName == (string)e.Attribute("FieldName")) is GridColumn c)
                    { c.VisibleIndex = (int)e.Attribute("VisibleIndex"); c.Width = (int)e.Attribute("Width"); }
            }
            finally { building = false; }
            ColumnsChanged();
        }

        public void SaveLayoutToXml(string xmlFile) { using (var f = System.IO.File.Create(xmlFile)) SaveLayoutToStream(f); }
        public void RestoreLayoutFromXml(string xmlFile) { using (var f = System.IO.File.OpenRead(xmlFile)) RestoreLayoutFromStream(f); }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public AppearanceObject Appearance { get; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class EditFormValidateEditorEventArgs : BaseContainerValidateEditorEventArgs
    {
        public EditFormValidateEditorEventArgs(GridColumn column, object value) : base(value) { Column = column; }
        public GridColumn Column { get; }
    }

    public class GridViewAppearances
    {
        internal event EventHandler Changed;
        public GridViewAppearances() { foreach (var a in new[] { Row, FocusedRow, FocusedCell, SelectedRow }) a.Changed += (s, e) => Changed?.Invoke(this, e); }
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
    }

    public class GridOptionsView
    {
        internal event EventHandler Changed;
        bool footer, filterRow;
        void C() => Changed?.Invoke(this, EventArgs.Empty);
        public bool ShowFooter { get => footer; set { footer = value; C(); } }
        /// <summary>
        /// Stored but never read here: no group panel is drawn. DevExpress shows the group panel
        /// above the column headers by default, where users drag headers to group rows.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get => filterRow; set { filterRow = value; C(); } }
        /// <summary>
        /// Stored but ignored here, so cells with equal values stay separate. In DevExpress,
        /// turning this on merges adjacent cells that hold the same value.
        /// </summary>
        public bool AllowCellMerge { get; set; }
    }

    public class GridOptionsBehavior
    {
        internal event EventHandler Changed;
        bool editable = true, readOnly;
        public bool Editable { get => editable; set { editable = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class GridOptionsSelection
    {
        internal event EventHandler Changed;
        bool focusedRow = true, focusedCell = true;
        public bool EnableAppearanceFocusedRow { get => focusedRow; set { focusedRow = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool EnableAppearanceFocusedCell { get => focusedCell; set { focusedCell = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }

    public class GridOptionsCustomization
    {
        /// <summary>
        /// Stored but ignored. This stub has no grouping, so whatever the flag says, users cannot
        /// group by dragging a header as they can in DevExpress.
        /// </summary>
        public bool AllowGroup { get; set; } = true;
    }

    /// <summary>The grid view: rows and columns with appearances, options, a summary footer and a filter row.</summary>
    public class GridView : ColumnView
    {
        readonly Dictionary<string, string> filters = new Dictionary<string, string>();
        public GridView()
        {
            Appearance.Changed += (s, e) => { if (Grid != null) ApplyView(Grid); };
            OptionsView.Changed += (s, e) => { if (Grid != null) ApplyView(Grid); };
            OptionsBehavior.Changed += (s, e) => ColumnsChanged();
            OptionsSelection.Changed += (s, e) => { if (Grid != null) ApplyView(Grid); };
        }
        public GridView(GridControl grid) : this() { GridControl = grid; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowCellClickEventHandler RowCellClick;

        internal override void Attach()
        {
            bool first = Grid != null && !hooked;
            base.Attach();
            if (!first) return;
            hooked = true;
            Grid.Resize += (s, e) => FitColumns();
            Grid.MouseDown += (s, e) => { var h = Grid.HitTest(e.X, e.Y); downCell = new Point(h.ColumnIndex, h.RowIndex); };
        }
        bool hooked;
        Point downCell = new Point(-1, -1);

        /// <summary>A press and release on the same cell is a cell click, unless a MouseUp handler set Handled.</summary>
        internal override void OnMouseUp(DXMouseEventArgs e)
        {
            var h = Grid.HitTest(e.X, e.Y);
            if (e.Handled || h.RowIndex < 0 || h.ColumnIndex < 0 || downCell != new Point(h.ColumnIndex, h.RowIndex)) return;
            RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, h.RowIndex, ColumnOf(Grid.Columns[h.ColumnIndex])));
        }

        /// <summary>The first row shown at the top of the view.</summary>
        public int TopRowIndex
        {
            get
            {
                var g = Grid; if (g == null) return 0;
                int y = 0;
                foreach (DataGridViewRow r in g.Rows) { if (!r.Visible) continue; if (y + r.Height > g.VerticalScrollingOffset) return r.Index; y += r.Height; }
                return 0;
            }
            set
            {
                // Mono's grid keeps FirstDisplayedScrollingRowIndex without scrolling: it scrolls when its
                // vertical scroll bar raises Scroll, as the .NET grid does too, so the bar is moved and raises it.
                var g = Grid; if (g == null || g.RowCount == 0) return;
                var bar = (ScrollBar)typeof(DataGridView).GetProperty("VerticalScrollBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(g);
                int y = g.Rows.Cast<DataGridViewRow>().Take(Math.Max(0, value)).Where(r => r.Visible).Sum(r => r.Height);
                y = Math.Max(0, Math.Min(y, bar.Maximum - bar.LargeChange + 1));
                if (!bar.Visible || y == bar.Value) return;
                bar.Value = y;
                typeof(ScrollBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { new ScrollEventArgs(ScrollEventType.ThumbPosition, y) });
            }
        }

        /// <summary>What lies at a point of the view (client coordinates, as in its mouse events).</summary>
        public ViewInfo.GridHitInfo CalcHitInfo(Point pt)
        {
            var h = Grid?.HitTest(pt.X, pt.Y);
            return new ViewInfo.GridHitInfo(h == null || h.Type != DataGridViewHitTestType.Cell ? GridControl.InvalidRowHandle : h.RowIndex, h == null || h.ColumnIndex < 0 ? null : ColumnOf(Grid.Columns[h.ColumnIndex]));
        }
        protected override bool Editable => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;

        internal override void ApplyView(DataGridView g)
        {
            FitColumns();
            g.ReadOnly = !Editable;
            g.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            var row = Appearance.Row; var st = g.DefaultCellStyle;
            if (row.Options.UseFont && row.Font != null) st.Font = row.Font;
            if (row.Options.UseBackColor) st.BackColor = row.BackColor;
            if (row.Options.UseForeColor) st.ForeColor = row.ForeColor;
            var sel = OptionsSelection.EnableAppearanceFocusedRow ? (Appearance.FocusedRow.Options.UseBackColor ? Appearance.FocusedRow : Appearance.SelectedRow) : row;
            st.SelectionBackColor = sel.Options.UseBackColor ? sel.BackColor : OptionsSelection.EnableAppearanceFocusedRow ? SystemColors.Highlight : st.BackColor;
            st.SelectionForeColor = sel.Options.UseForeColor ? sel.ForeColor : OptionsSelection.EnableAppearanceFocusedRow ? SystemColors.HighlightText : st.ForeColor;
            GridControl.Footer.Visible = OptionsView.ShowFooter;
            SetFilterRow(OptionsView.ShowAutoFilterRow);
        }

        internal override void OnRowCellStyle(int row, GridColumn c, DataGridViewCellStyle style)
        {
            if (RowCellStyle == null) return;
            var a = new AppearanceObject();
            var e = new RowCellStyleEventArgs(row, c, a);
            RowCellStyle(this, e);
            if (a.Options.UseBackColor) { style.BackColor = a.BackColor; if (!OptionsSelection.EnableAppearanceFocusedRow) style.SelectionBackColor = a.BackColor; }
            if (a.Options.UseForeColor) { style.ForeColor = a.ForeColor; if (!OptionsSelection.EnableAppearanceFocusedRow) style.SelectionForeColor = a.ForeColor; }
            if (a.Options.UseFont && a.Font != null) style.Font = a.Font;
        }

        /// <summary>The summary of one item over all rows, formatted with its DisplayFormat.</summary>
        internal string SummaryText(GridSummaryItem s)
        {
            var vals = Enumerable.Range(0, RowCount).Where(h => Grid.Rows[h].Visible).Select(h => GetRowCellValue(h, s.FieldName)).ToList();
            var nums = vals.Where(v => v != null && v != DBNull.Value && !(v is string) && !(v is DateTime)).Select(v => Convert.ToDecimal(v)).ToList();
            object r;
            switch (s.SummaryType)
            {
                case SummaryItemType.Count: r = vals.Count; break;
                case SummaryItemType.Sum: r = nums.Sum(); break;
                case SummaryItemType.Average: r = nums.Count == 0 ? 0m : nums.Average(); break;
                case SummaryItemType.Min: r = nums.Count == 0 ? (object)null : nums.Min(); break;
                case SummaryItemType.Max: r = nums.Count == 0 ? (object)null : nums.Max(); break;
                default: return "";
            }
            s.SummaryValue = r;
            return string.IsNullOrEmpty(s.DisplayFormat) ? Convert.ToString(r) : s.DisplayFormat.Contains("{0") ? string.Format(s.DisplayFormat, r) : ((IFormattable)r)?.ToString(s.DisplayFormat, null);
        }

        internal void PaintFooter(Graphics gr)
        {
            var g = Grid; if (g == null) return;
            using (var f = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
            using (var pen = new Pen(SystemColors.ControlDark))
            {
                gr.DrawLine(pen, 0, 0, GridControl.Footer.Width, 0);
                foreach (DataGridViewColumn dc in g.Columns)
                {
                    var c = ColumnOf(dc); if (c == null || c.Summary.Count == 0) continue;
                    var r = g.GetColumnDisplayRectangle(dc.Index, false);
                    if (r.Width <= 0) continue;
                    var text = string.Join(" ", c.Summary.Select(SummaryText));
                    gr.DrawString(text, g.Font, SystemBrushes.ControlText, new RectangleF(r.X, 2, r.Width - 3, GridControl.Footer.Height - 4), f);
                }
            }
        }

        Panel filterRow;

        /// <summary>The auto filter row: a text box over each column; rows whose cell text lacks it are hidden.</summary>
        void SetFilterRow(bool on)
        {
            var g = Grid;
            if (filterRow == null && on)
            {
                filterRow = new Panel { Dock = DockStyle.Top, Height = 22 };
                GridControl.Controls.Add(filterRow);
                filterRow.BringToFront(); g.BringToFront();
                g.ColumnWidthChanged += (s, e) => PlaceFilters();
                g.Scroll += (s, e) => PlaceFilters();
                g.DataBindingComplete += (s, e) => Filter();
            }
            if (filterRow == null) return;
            filterRow.Visible = on;
            filterRow.Controls.Clear();
            foreach (DataGridViewColumn dc in g.Columns)
            {
                var t = new TextBox { Tag = dc, BorderStyle = BorderStyle.FixedSingle };
                if (filters.TryGetValue(dc.Name, out var f)) t.Text = f;
                t.TextChanged += (s, e) => { if (t.Text == "") filters.Remove(dc.Name); else filters[dc.Name] = t.Text; Filter(); };
                filterRow.Controls.Add(t);
            }
            PlaceFilters();
        }

        void PlaceFilters()
        {
            if (filterRow == null) return;
            foreach (TextBox t in filterRow.Controls)
            {
                var r = Grid.GetColumnDisplayRectangle(((DataGridViewColumn)t.Tag).Index, false);
                t.Visible = r.Width > 0;
                t.Bounds = new Rectangle(r.X, 0, r.Width, filterRow.Height);
            }
        }

        void Filter()
        {
            var g = Grid;
            if (filters.Count == 0 && g.Rows.Cast<DataGridViewRow>().All(r => r.Visible)) return;
            g.CurrentCell = null;
            foreach (DataGridViewRow r in g.Rows)
                r.Visible = filters.All(f => !g.Columns.Contains(f.Key) || (Convert.ToString(g[f.Key, r.Index].FormattedValue) ?? "").IndexOf(f.Value, StringComparison.CurrentCultureIgnoreCase) >= 0);
            GridControl.Footer.Invalidate();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public GridHitInfo(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public bool InRow => RowHandle >= 0;
        public bool InRowCell => InRow && Column != null;
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn { }

    public class GridBandColumnCollection : List<BandedGridColumn> { public void AddRange(BandedGridColumn[] c) => base.AddRange(c); }

    /// <summary>A caption over a set of columns; the stand-in keeps bands but shows their columns as plain columns.</summary>
    public class GridBand : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public int VisibleIndex { get; set; }
        public GridBandColumnCollection Columns { get; } = new GridBandColumnCollection();
    }

    public class GridBandCollection : List<GridBand> { public void AddRange(GridBand[] b) => base.AddRange(b); }

    public class BandedGridView : GridView
    {
        public GridBandCollection Bands { get; } = new GridBandCollection();
    }
}
