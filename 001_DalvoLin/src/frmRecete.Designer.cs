using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DalvoLin
{
    partial class frmRecete
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlUst = new Panel { Dock = DockStyle.Top, Height = 100 };
            this.lblUrun = new Label { Location = new Point(12, 12), AutoSize = true, Font = new Font("Tahoma", 10F, FontStyle.Bold) };
            this.txtOrjMiktar = new TextBox { Location = new Point(110, 40), Size = new Size(70, 23) };
            this.cbbMalzeme = new ComboBox { Location = new Point(270, 40), Size = new Size(240, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            this.txtMiktar = new TextBox { Location = new Point(590, 40), Size = new Size(70, 23) };
            this.btnEkle = new SimpleButton { Text = "Ekle", Location = new Point(670, 38), Size = new Size(80, 27) };
            this.lblSonAlis = new Label { Location = new Point(270, 70), AutoSize = true };
            this.pnlAlt = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            this.lblMaliyet = new Label { Location = new Point(12, 14), AutoSize = true, Font = new Font("Tahoma", 10F, FontStyle.Bold) };
            this.btnKapat = new SimpleButton { Text = "Kapat", Location = new Point(670, 8), Size = new Size(80, 28) };
            this.gridControl1 = new GridControl { Dock = DockStyle.Fill };
            this.gridView1 = new GridView();
            this.rpSil = new RepositoryItemButtonEdit { TextEditStyle = TextEditStyles.HideTextEditor };
            this.colId = new GridColumn { FieldName = "Id", Name = "colId", Visible = false };
            this.SuspendLayout();
            this.rpSil.Buttons.Add(new EditorButton(ButtonPredefines.Delete) { Caption = "Sil" });
            this.rpSil.ButtonClick += new ButtonPressedEventHandler(this.rpSil_ButtonClick);
            this.cbbMalzeme.SelectedIndexChanged += new System.EventHandler(this.cbbMalzeme_SelectedIndexChanged);
            this.btnEkle.Click += new System.EventHandler(this.btnEkle_Click);
            this.btnKapat.Click += new System.EventHandler(this.btnKapat_Click);
            this.pnlUst.Controls.AddRange(new Control[] { this.lblUrun,
                new Label { Text = "Üretilen miktar", Location = new Point(12, 43), AutoSize = true }, this.txtOrjMiktar,
                new Label { Text = "Malzeme", Location = new Point(200, 43), AutoSize = true }, this.cbbMalzeme,
                new Label { Text = "Miktar", Location = new Point(530, 43), AutoSize = true }, this.txtMiktar, this.btnEkle, this.lblSonAlis });
            this.pnlAlt.Controls.AddRange(new Control[] { this.lblMaliyet, this.btnKapat });
            this.gridControl1.MainView = this.gridView1;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.Columns.AddRange(new GridColumn[] { this.colId,
                new GridColumn { FieldName = "Malzeme", Caption = "Malzeme", Visible = true, Width = 220 },
                new GridColumn { FieldName = "KullanilanMiktar", Caption = "Miktar", Visible = true, Width = 80 },
                new GridColumn { FieldName = "Birim", Caption = "Birim", Visible = true, Width = 60 },
                new GridColumn { FieldName = "SonAlis", Caption = "Son Alış", Visible = true, Width = 90, DisplayFormat = { FormatType = DevExpress.Utils.FormatType.Numeric, FormatString = "n2" } },
                new GridColumn { FieldName = "BirimMaliyet", Caption = "Maliyet", Visible = true, Width = 90, DisplayFormat = { FormatType = DevExpress.Utils.FormatType.Numeric, FormatString = "n2" } },
                new GridColumn { Name = "colSil", Caption = " ", ColumnEdit = this.rpSil, Visible = true, Width = 50 } });
            this.ClientSize = new Size(770, 460);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.pnlAlt);
            this.Controls.Add(this.pnlUst);
            this.Name = "frmRecete";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Reçete";
            this.Load += new System.EventHandler(this.frmRecete_Load);
            this.ResumeLayout(false);
        }

        private Panel pnlUst, pnlAlt;
        private Label lblUrun, lblSonAlis, lblMaliyet;
        private TextBox txtOrjMiktar, txtMiktar;
        private ComboBox cbbMalzeme;
        private SimpleButton btnEkle, btnKapat;
        private GridControl gridControl1;
        private GridView gridView1;
        private RepositoryItemButtonEdit rpSil;
        private GridColumn colId;
    }
}
