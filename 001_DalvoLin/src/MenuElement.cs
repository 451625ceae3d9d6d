/*
 * Builds the square, transparent WinForms buttons for a two-level menu. MenuButtonlar returns one
 * new top-level button per main section, each tagged with a MenuTipi value. A caller can read that
 * Tag and pass it to AltMenuButtonlar to get the matching submenu buttons, each tagged with an
 * AltMenuTipi value. Every button comes from BaseButton or AltBaseButton, which share the same
 * styling and differ only in the enum type stored in Tag. Each call creates new Button instances,
 * so nothing is cached and the caller owns what it receives.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lib;
namespace DalvoLin
{
    public class MenuElement
    {
        #region Menuler
        /// <summary>
        /// Callers get the buttons in this order, seven in all, from products first to stock last,
        /// which is the display order if they add them as returned.
        /// </summary>
        public static List<Button> MenuButtonlar()
        {
            List<Button> menuButtonlar = new List<Button>();
            menuButtonlar.Add(UrunlerButton());
            menuButtonlar.Add(KullanicilarButton());
            menuButtonlar.Add(AyarlarButton());
            menuButtonlar.Add(SabitlerButton());
            menuButtonlar.Add(CarilerButton());
            menuButtonlar.Add(RaporlarButton());
            menuButtonlar.Add(StokButton());
            return menuButtonlar;
        }

        /// <summary>
        /// Returns an empty list for MenuTipi.Raporlar and for any value the switch does not
        /// handle, so callers must cope with a submenu of zero buttons.
        /// </summary>
        public static List<Button> AltMenuButtonlar(MenuTipi tip)
        {
            List<Button> menuButtonlar = new List<Button>();
            switch (tip)
            {
                case MenuTipi.Kullanicilar:
                    menuButtonlar.Add(btnKullaniciEkle());
                    menuButtonlar.Add(btnKullaniciList());
                    break;
                // MenuTipi.Stok is the tag AyarlarButton sets, so this branch supplies the printer
                // settings, parameters and customer screen buttons; it is separate from
                // MenuTipi.Stoklar further down.
                case MenuTipi.Stok:
                    menuButtonlar.Add(btnYaziciAyarlari());
                    menuButtonlar.Add(btnParametreler());
                    menuButtonlar.Add(btnMusteriEkrani());
                    break;
                case MenuTipi.Cariler:
                    menuButtonlar.Add(btnCariEkle());
                    menuButtonlar.Add(btnTedarikciler());
                    menuButtonlar.Add(btnMusteriler());
                    menuButtonlar.Add(btnBayiler());
                    break;

                case MenuTipi.Sabitler:
                    menuButtonlar.Add(btnDovizKurlari());
                    menuButtonlar.Add(btnGruplar());
                    menuButtonlar.Add(btnBirimler());
                    menuButtonlar.Add(btnOdemeYontemleri());
                    break;
                case MenuTipi.Urunler:
                    menuButtonlar.Add(btnUrunEkle());
                    menuButtonlar.Add(btnUrunler());
                    menuButtonlar.Add(btnMalzemeler());

                    break;
                case MenuTipi.Raporlar:
                    break;
                // MenuTipi.Stoklar is the tag StokButton sets; it yields the stock list and count
                // buttons.
                case MenuTipi.Stoklar:
                    menuButtonlar.Add(btnStokList());
                    menuButtonlar.Add(btnSayim());
                    break;
                default:
                    break;
            }
            return menuButtonlar;
        }

        /// <summary>
        /// Tag holds the MenuTipi as a boxed object, so readers must cast it back to MenuTipi; a
        /// cast to AltMenuTipi would fail, which is one way to tell top-level buttons from submenu
        /// buttons.
        /// </summary>
        public static Button BaseButton(string yazi, Image resim, MenuTipi tip)
        {
            Button btn = new Button
            {
                Tag = tip,
                ForeColor = System.Drawing.Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = resim,
                TextAlign = System.Drawing.ContentAlignment.BottomCenter,
                Font = Devex.font(),
                Width = 100,
                Height = 100,
                Text = yazi
            };

            // Transparent press and hover colours plus a zero-width border stop the flat button
            // from painting a background when clicked or hovered, so only the stretched image and
            // the text show.
            btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.BorderSize = 0;

            btn.BackColor = System.Drawing.Color.Transparent;
            // An alpha of 0 makes the border fully transparent whatever the RGB values are.
            btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);

            return btn;
        }

        /// <summary>
        /// The styling matches BaseButton exactly and only the Tag type differs, so a change to the
        /// look must be made in both methods to keep the two menu levels consistent.
        /// </summary>
        public static Button AltBaseButton(string yazi, Image resim, AltMenuTipi tip)
        {
            Button btn = new Button
            {
                Tag = tip,
                ForeColor = System.Drawing.Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = resim,
                TextAlign = System.Drawing.ContentAlignment.BottomCenter,
                Font = Devex.font(),
                Width = 100,
                Height = 100,
                Text = yazi
            };

            btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.BorderSize = 0;

            btn.BackColor = System.Drawing.Color.Transparent;
            btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);

            return btn;
        }




        #endregion

        #region  Min Butonlar 
        public static Button UrunlerButton()
        {
            // All top-level factories use the same background image and differ only in label and
            // tag.
            Button btn = BaseButton(Dil.Urun, Properties.Resources.ovalTuruncuYatay, MenuTipi.Urunler);
            return btn;
        }

        public static Button KullanicilarButton()
        {
            Button btn = BaseButton(Dil.Kullanici, Properties.Resources.ovalTuruncuYatay, MenuTipi.Kullanicilar);
            return btn;
        }

        public static Button AyarlarButton()
        {
            // The label is the settings text but the tag is MenuTipi.Stok, so AltMenuButtonlar
            // maps this button to the printer, parameter and customer-screen submenu.
            Button btn = BaseButton(Dil.Ayar, Properties.Resources.ovalTuruncuYatay, MenuTipi.Stok);
            return btn;
        }

        public static Button SabitlerButton()
        {
            Button btn = BaseButton(Dil.Sabitler, Properties.Resources.ovalTuruncuYatay, MenuTipi.Sabitler);
            return btn;
        }

        public static Button CarilerButton()
        {
            Button btn = BaseButton(Dil.Cariler, Properties.Resources.ovalTuruncuYatay, MenuTipi.Cariler);
            return btn;
        }

        public static Button RaporlarButton()
        {
            Button btn = BaseButton(Dil.Raporlar, Properties.Resources.ovalTuruncuYatay, MenuTipi.Raporlar);
            return btn;
        }

        public static Button StokButton()
        {
            // Tagged MenuTipi.Stoklar rather than Stok, so it opens the stock list and count
            // submenu.
            Button btn = BaseButton(Dil.Stok, Properties.Resources.ovalTuruncuYatay, MenuTipi.Stoklar);
            return btn;
        }

        #endregion
        #region Altmenü Butonları

        public static Button btnKullaniciEkle()
        {
            // Shares the Dil.Yeni label with btnCariEkle and btnUrunEkle; only the AltMenuTipi tag
            // tells the three apart, so click handlers must switch on Tag, not on Text.
            Button btn = AltBaseButton(Dil.Yeni, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.KullaniciYeni);
            return btn;
        }

        public static Button btnKullaniciList()
        {
            Button btn = AltBaseButton(Dil.Kullanicilar, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.KullaniciList);
            return btn;
        }

        public static Button btnYaziciAyarlari()
        {
            Button btn = AltBaseButton(Dil.YaziciAyarlari, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.YaziciAyarlari);
            return btn;
        }

        public static Button btnParametreler()
        {
            Button btn = AltBaseButton(Dil.Parametreler, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.Parametreler);
            return btn;
        }
        public static Button btnMusteriEkrani()
        {
            Button btn = AltBaseButton(Dil.MusteriEkrani, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.MusteriEkrani);
            return btn;
        }

        public static Button btnCariEkle()
        {
            Button btn = AltBaseButton(Dil.Yeni, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.CariEkle);
            return btn;
        }

        public static Button btnTedarikciler()
        {
            Button btn = AltBaseButton(Dil.Tedarikciler, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.CariTedarikci);
            return btn;
        }
        public static Button btnMusteriler()
        {
            Button btn = AltBaseButton(Dil.Musteriler, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.CariMusteri);
            return btn;
        }
        public static Button btnBayiler()
        {
            Button btn = AltBaseButton(Dil.Bayiler, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.CariBayi);
            return btn;
        }

        public static Button btnDovizKurlari()
        {
            Button btn = AltBaseButton(Dil.Doviz, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.DovizKurlari);
            return btn;
        }
        public static Button btnGruplar()
        {
            Button btn = AltBaseButton(Dil.Gruplar, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.Gruplar);
            return btn;
        }

        public static Button btnBirimler()
        {
            Button btn = AltBaseButton(Dil.Birimler, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.Birimler);
            return btn;
        }

        public static Button btnOdemeYontemleri()
        {
            Button btn = AltBaseButton(Dil.OdemeYontemleri, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.OdemeYontemleri);
            return btn;
        }

        public static Button btnUrunEkle()
        {
            Button btn = AltBaseButton(Dil.Yeni, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.UrunYeni);
            return btn;
        }
        public static Button btnUrunler()
        {
            Button btn = AltBaseButton(Dil.Urunler, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.UrunList);
            return btn;
        }
        public static Button btnMalzemeler()
        {
            // Labelled Dil.Malzemeler but tagged AltMenuTipi.UrunBilesenler; handlers identify it
            // by that tag.
            Button btn = AltBaseButton(Dil.Malzemeler, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.UrunBilesenler);
            return btn;
        }
        public static Button btnStokList()
        {
            Button btn = AltBaseButton(Dil.StokListesi, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.StokList);
            return btn;
        }

        public static Button btnSayim()
        {
            Button btn = AltBaseButton(Dil.Sayim, Properties.Resources.ovalTuruncuYatay, AltMenuTipi.Sayim);
            return btn;
        }

        #endregion

    }
}
