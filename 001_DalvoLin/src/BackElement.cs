using DevExpress.XtraPrinting;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoLin
{
    public class BackElement
    {

        /// <summary>
        /// Builds a flat 100×40 button whose look comes entirely from the stretched background
        /// image. Tag starts at 0.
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
            // Transparent hover, press and border colours keep the flat style from painting over
            // the image.
            vButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            vButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            vButton.FlatAppearance.BorderSize = 0;
            vButton.BackColor = Color.Transparent;
            // Alpha 0 makes the border invisible even if BorderSize is changed.
            vButton.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return vButton;
        }

        public static Button YeniButton()
        {
            // Green oval image with the localized "new" text.
            Button vResult = BaseButton(DalvoLin.Properties.Resources.ovalYesilYatay, Lib.Dil.Yeni);
            return vResult;
        }

        public static Button DuzenleButton()
        {
            // Blue oval image with the localized "edit" text.
            Button vResult = BaseButton(DalvoLin.Properties.Resources.ovalMaviYatay, Lib.Dil.Duzenle);
            return vResult;
        }

        public static Button SilButton()
        {
            // Red oval image with the localized "delete" text.
            Button vResult = BaseButton(DalvoLin.Properties.Resources.ovalKirmiziYatay, Lib.Dil.Sil);
            return vResult;
        }
    }
}
