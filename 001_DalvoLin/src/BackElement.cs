/*
 * Builds shared back-office controls: a transparent image button with three preset variants, a
 * read-only DevExpress grid built from column specs, and a top strip that lays out entry controls
 * followed by whichever of the New, Edit and Delete buttons have handlers.
 */
using DevExpress.XtraPrinting;
using Lib;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoLin
{
    public class BackElement
    {

        /// <summary>
        /// Every part of the button except the image and text is transparent, so the stretched
        /// image gives its shape; the size is fixed at 100 by 40 and Tag starts at 0.
        /// </summary>
        public static Button BaseButton(Image resim, string yazi)
        {
            Button vButton;
            Button b = new Button()
            {
                Tag = 0,
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = resim,
                TextAlign = ContentAlignment.MiddleRight,
                Font = Devex.font(),
                Width = 100,
                Height = 40,
                Text = yazi
            };
            vButton = b;
            vButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            vButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            vButton.FlatAppearance.BorderSize = 0;
            vButton.BackColor = Color.Transparent;
            vButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return vButton;
        }

        /// <summary>
        /// The presets differ only in their background image resource and their caption from
        /// Lib.Dil.
        /// </summary>
        public static Button YeniButton()
        {
            Button vResult = BaseButton(DalvoLin.Properties.Resources.ovalYesilYatay, Lib.Dil.Yeni);
            return vResult;
        }

        public static Button DuzenleButton()
        {
            Button vResult = BaseButton(DalvoLin.Properties.Resources.ovalMaviYatay, Lib.Dil.Duzenle);
            return vResult;
        }

        public static Button SilButton()
        {
            Button vResult = BaseButton(DalvoLin.Properties.Resources.ovalKirmiziYatay, Lib.Dil.Sil);
            return vResult;
        }

        /// <summary>
        /// A read-only grid for the back-office lists; each column is "FieldName" or
        /// "FieldName:Caption".
        /// </summary>
        public static DevExpress.XtraGrid.GridControl Izgara(out DevExpress.XtraGrid.Views.Grid.GridView view, params string[] sutunlar)
        {
            var grid = new DevExpress.XtraGrid.GridControl { Dock = DockStyle.Fill };
            view = new DevExpress.XtraGrid.Views.Grid.GridView { GridControl = grid };
            for (int i = 0; i < sutunlar.Length; i++)
            {
                // The split takes the first part as the field and the second as the caption:
                // "Tutar:Toplam" gives field Tutar and caption Toplam. Text without a colon sets
                // no caption, and a third part is ignored.
                string[] p = sutunlar[i].Split(':');
                var c = new DevExpress.XtraGrid.Columns.GridColumn { FieldName = p[0], Visible = true, VisibleIndex = i, Width = 120 };
                if (p.Length > 1) c.Caption = p[1];
                c.OptionsColumn.AllowEdit = false;
                view.Columns.Add(c);
            }
            view.OptionsView.ShowGroupPanel = false;
            // The view is set as the main view and also added to ViewCollection, so the grid lists
            // it among its views.
            grid.MainView = view;
            grid.ViewCollection.Add(view);
            return grid;
        }

        /// <summary>
        /// A strip with the New / Edit / Delete buttons of a list screen and, before them, the
        /// screen's own entry boxes.
        /// </summary>
        public static FlowLayoutPanel IslemPaneli(EventHandler yeni, EventHandler duzenle, EventHandler sil, params Control[] alanlar)
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 50, Padding = new Padding(3), BackColor = Color.FromArgb(35, 52, 71) };
            // Entry controls are added before the buttons, so they come first in the panel's flow.
            panel.Controls.AddRange(alanlar);
            foreach (var (b, olay) in new[] { (YeniButton(), yeni), (DuzenleButton(), duzenle), (SilButton(), sil) })
            {
                // A null handler leaves that button out, e.g. passing null for sil shows only New
                // and Edit.
                if (olay == null) continue;
                b.Click += olay;
                panel.Controls.Add(b);
            }
            return panel;
        }
    }
}
