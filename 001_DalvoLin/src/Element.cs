/*
 * Builds the styled buttons for the point-of-sale screens (tables, halls, categories, products,
 * payments and orders) as static factory methods that each return a new control. Two families are
 * made: plain WinForms Buttons with a flat, borderless, transparent look over a stretched
 * background image, and DevExpress SimpleButtons that get separate normal, hovered and pressed
 * images and are then passed through Transla. Tag carries the record id given by the caller, or 0.
 * MasaButton also reads reservations through the shared db field and records table state in
 * TabIndex and TabStop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Lib;
using System.Drawing;
using DalvoLin.Properties;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace DalvoLin
{
    public class Element
    {
        /// <summary>
        /// Shared by every call; only MasaButton uses it, passing its con() result to
        /// VT.ListRezervasyon on each call for a free table when reservations are enabled.
        /// </summary>
        static dbHelper db = new dbHelper();
        /// <summary>
        /// The height argument comes first and the width second, unlike OdemeTipiButton.
        /// </summary>
        public static Button NakitButton(int yukseklik, int genislik)
        {
            var b = new Button
            {
                Tag = 0,
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = Resources.ovalTuruncuYatay,
                Font = Devex.font(),
                Width = genislik,
                Height = yukseklik,
                Text = Lib.Dil.Nakit
            };
            // Clearing the hover and press colours, the border size and the back colour leaves
            // only the background image visible; alpha 0 makes the border colour fully
            // transparent.
            b.FlatAppearance.MouseDownBackColor = Color.Transparent;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = Color.Transparent;
            b.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return b;
        }

        /// <summary>
        /// A fixed 399x55 button labelled with the given name and Tag 0.
        /// </summary>
        public static SimpleButton IptalSebepButon(string firmaAdi)
        {
            var b = new SimpleButton
            {
                Tag = 0,
                ForeColor = Color.WhiteSmoke,
                ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                Font = Devex.font(firmaAdi),
                Width = 399,
                Height = 55,
                Text = firmaAdi
            };
            b.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            // Green when the name equals Reg.sqldata and red for any other name, so the current
            // entry stands out in the list.
            b.Appearance.Image = firmaAdi == Reg.sqldata ? Resources.ovalYesilYatay : Resources.ovalKirmiziYatay;
            b.AppearanceHovered.Image = Resources.ovalMaviYatay;
            b.AppearancePressed.Image = Resources.ovalMorYatay;
            // Transla comes after the images are set and returns the same instance with
            // transparent colours and focus turned off.
            b = Transla(b);
            return b;
        }

        /// <summary>
        /// The label is built first, then the images, then TabIndex is set to a status code and
        /// TabStop to whether the table is occupied.
        /// </summary>
        public static SimpleButton MasaButton(MasaButtonModel m)
        {
            string t = "";
            int f = 16;
            bool rezervasyon = false;
            // A positive FisNo means the table has an open slip; the label then uses the smaller
            // 12-point font so the extra lines fit.
            if (m.FisNo > 0)
            {
                f = 12;
                t += " " + m.masaNo;

                // The amount is shown only when MasadaTutarGoster is on and GarsonSor is off.
                if (Ayar.MasadaTutarGoster == true && !Ayar.GarsonSor)
                {
                    t += Environment.NewLine;
                    t += m.masaTutar;
                }
                if (Ayar.MasadaGarsonGoster)
                {
                    t += Environment.NewLine;
                    t += Ayar.MasadaGarsonGoster ? " " + m.garsonAdi : "";
                }
                if (Ayar.MasadaGecenSureGoster)
                {
                    t += Environment.NewLine;
                    t += Ayar.MasadaGecenSureGoster ? " " + m._masaSure : "";
                }
            }
            else
            {
                // A free table shows only its number unless a reservation is found below.
                t = m.masaNo;
                if (Modul.Rezervasyon)
                {
                    // Only the hour of Tarih is compared with the current hour, so at 14:20
                    // reservations at 14:00 and 14:45 both match and one at 15:00 does not. The
                    // list fetched with true is searched first, and the one fetched with false
                    // only when that finds nothing.
                    frRezervasyon rezGuncel = VT.ListRezervasyon(db.con(), true).Where(u => u.Tarih.Hour == DateTime.Now.Hour && u.MasaId == m.masaId).FirstOrDefault();
                    if (rezGuncel == null)
                        rezGuncel = VT.ListRezervasyon(db.con(), false).Where(u => u.Tarih.Hour == DateTime.Now.Hour && u.MasaId == m.masaId).FirstOrDefault();
                    if (rezGuncel != null)
                    {
                        // Adds the name, the time and the note as three more lines and sets the
                        // flag that selects the reserved image further down.
                        rezervasyon = true;
                        f = 12;
                        t += Environment.NewLine;
                        t += rezGuncel.AdSoyad;
                        t += Environment.NewLine;
                        t += rezGuncel.Saat;
                        t += Environment.NewLine;
                        t += rezGuncel.Aciklama;
                    }
                }
            }
            // Tag is the model's Id, so a click handler can find the table.
            var b = new SimpleButton
            {
                Tag = m.Id,
                ForeColor = m.FisNo > 0 ? ColorTranslator.FromHtml("#455a64") : ColorTranslator.FromHtml("#455a64"),
                BackgroundImageLayout = ImageLayout.Stretch,
                ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                Width = 100,
                Height = 100,
                Text = t,
                BackColor = Color.Transparent,
                Font = Devex.font(f, true)
            };
            b.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // Occupied and free tables get different base images; the hover image also differs,
            // and the pressed image is the same for both.
            b.Appearance.Image = m.FisNo > 0 ? Resources.masaDolu : Resources.masaBos;
            b.AppearanceHovered.Image = m.FisNo > 0 ? Resources.kareMavi : Resources.kareBeyaz;
            b.AppearancePressed.Image = Resources.kareSari;
            // Transla sets TabStop to false, so the TabStop assignment at the end has to stay
            // after this call to take effect.
            b = Transla(b);
            // TabIndex starts at 0 and is overwritten with a status code; each later check
            // overwrites the earlier ones, so for a locked table whose bill was printed the result
            // is 97 with the locked image.
            b.TabIndex = 0;
            if (m.FisNo > 0)
            {
                // Genel.MasaMesgulEdiliyor decides from the elapsed time whether the table counts
                // as busy (99).
                bool mesgulEdiliyor = Genel.MasaMesgulEdiliyor(m._masaSure);
                if (mesgulEdiliyor)
                {
                    b.TabIndex = 99;
                    b.Appearance.Image = Resources.masaMesgul;
                }
                // A printed bill gives 98 and white text over the bill image.
                if (m.AdisyonBasildiMi)
                {
                    b.TabIndex = 98;
                    b.ForeColor = System.Drawing.Color.White;
                    b.Appearance.Image = Resources.masaAdisyon;
                }
                if (rezervasyon)
                {
                    b.TabIndex = 99;
                    b.Appearance.Image = Resources.masaMesgul;
                }
                // Locked is checked last among the image checks, so its 97 and image win over busy
                // and printed.
                if (m.Kilitli)
                {
                    b.TabIndex = 97;
                    b.Appearance.Image = Resources.masaKilitli;
                }
            }
            else
            {
                if (rezervasyon)
                {
                    b.Appearance.Image = Resources.masaRezerve;
                    b.ForeColor = Color.White;
                }
            }
            // A positive DurumId replaces whatever code was chosen above, while the image set
            // above is kept.
            if (m.DurumId > 0)
            {
                b.TabIndex = m.DurumId;
            }
            // Occupied tables get a tab stop and free ones do not.
            b.TabStop = m.FisNo > 0;
            return b;
        }

        /// <summary>
        /// Changes the given button in place and returns it. Every state (normal, hovered, pressed)
        /// gets transparent back and border colours, with UseImage on and UseBorderColor off, so
        /// only the state images draw.
        /// </summary>
        public static SimpleButton Transla(SimpleButton btn)
        {
            btn.Appearance.BackColor =
            btn.Appearance.BackColor2 =
            btn.Appearance.BorderColor = System.Drawing.Color.Transparent;
            btn.Appearance.Options.UseBackColor =
            btn.Appearance.Options.UseImage = true;
            btn.Appearance.Options.UseBorderColor = false;

            btn.AppearanceHovered.BackColor =
            btn.AppearanceHovered.BackColor2 =
            btn.AppearanceHovered.BorderColor = System.Drawing.Color.Transparent;
            btn.AppearanceHovered.Options.UseBackColor =
            btn.AppearanceHovered.Options.UseImage = true;
            btn.AppearanceHovered.Options.UseBorderColor = false;

            btn.AppearancePressed.BackColor =
            btn.AppearancePressed.BackColor2 =
            btn.AppearancePressed.BorderColor = System.Drawing.Color.Transparent;
            btn.AppearancePressed.Options.UseBackColor =
            btn.AppearancePressed.Options.UseImage = true;
            btn.AppearancePressed.Options.UseBorderColor = false;

            // Hides the focus rectangle and turns off focus and tab stop, so the button never
            // looks selected after a touch.
            btn.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            btn.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            btn.AllowFocus = false;
            btn.BackColor = System.Drawing.Color.Transparent;
            btn.TabStop = false;
            return btn;
        }

        /// <summary>
        /// Tag is the hall id; the width comes from the caller and the height is fixed at 70.
        /// </summary>
        public static SimpleButton SalonButton(string salonAdi, int salonId, int genislik)
        {
            var button = new SimpleButton
            {
                Tag = salonId,
                ForeColor = Color.Black,
                BackgroundImageLayout = ImageLayout.Stretch,
                Font = Devex.font(14, true),
                Width = genislik,
                Height = 70,
                Text = Genel.Satirla(salonAdi, 11),
                ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default
            };
            button.Appearance.Image = Resources._70whiteGri;
            button.AppearanceHovered.Image = Resources._70Mavi;
            button.AppearancePressed.Image = Resources._70sari;
            button = Transla(button);
            return button;
        }

        /// <summary>
        /// Tag is the category id and the width is fixed at 100.
        /// </summary>
        public static SimpleButton KategButton(int ktgId, string Kategori, int genislik, bool altKateg)
        {
            var b = new SimpleButton
            {
                Tag = ktgId,
                ForeColor = Color.WhiteSmoke,
                ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                Font = Devex.font(Kategori),
                Width = 100,
                Height = Ayar.KategoriYukseklik < 20 ? 70 : Ayar.KategoriYukseklik,
                Text = Kategori
            };
            b.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            // Sub-categories get the red image and top-level categories the purple one.
            b.Appearance.Image = altKateg ? Resources._70kirmizi : Resources._70mor;
            b.AppearanceHovered.Image = Resources._70Mavi;
            b.AppearancePressed.Image = Resources._70sari;
            b = Transla(b);
            return b;
        }

        /// <summary>
        /// The same layout as IptalSebepButon at 251x40, with green for the name equal to
        /// Reg.sqldata.
        /// </summary>
        public static SimpleButton FirmaButton(string firmaAdi)
        {
            var b = new SimpleButton
            {
                Tag = 0,
                ForeColor = Color.WhiteSmoke,
                ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                Font = Devex.font(firmaAdi),
                Width = 251,
                Height = 40,
                Text = firmaAdi
            };
            b.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            b.Appearance.Image = firmaAdi == Reg.sqldata ? Resources.ovalYesilYatay : Resources.ovalKirmiziYatay;
            b.AppearanceHovered.Image = Resources.ovalMaviYatay;
            b.AppearancePressed.Image = Resources.ovalMorYatay;
            b = Transla(b);
            return b;
        }

        /// <summary>
        /// Width comes before height here; Tag holds the payment type Id and the label is passed
        /// through Genel.Satirla with 11.
        /// </summary>
        public static Button OdemeTipiButton(int Id, string odemeTipi, int genislik, int yukseklik)
        {
            var b = new Button()
            {
                Tag = Id,
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = Resources.ovalTuruncuYatay,
                Font = Devex.font(),
                Width = genislik,
                Height = yukseklik,
                Text = Genel.Satirla(odemeTipi,11)
            };
            b.FlatAppearance.MouseDownBackColor = Color.Transparent;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = Color.Transparent;
            b.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return b;
        }

        /// <summary>
        /// Builds the product button; any exception inside ends in a null return, so callers get
        /// null instead of a control.
        /// </summary>
        public static SimpleButton UrunButton(int urnId, string urunAdi, decimal fyt, byte[] resim)
        {
            try
            {
                Image img;
                // Picture bytes are used only when the UrunResimli setting is on; otherwise an
                // oval image is picked, the 1024 variant for screens narrower than 1366 pixels and
                // the white variant when UrunButtonRenk is "Beyaz".
                if (resim != null && Ayar.UrunResimli)
                {
                    img = Genel.ByteToImage(resim);
                }
                else
                {
                    img = Screen.PrimaryScreen.Bounds.Width < 1366 ? Resources.ovalUrun1024 : Resources.ovalUrun;
                    if (Ayar.UrunButtonRenk == "Beyaz")
                    {
                        img = Screen.PrimaryScreen.Bounds.Width < 1366 ? Resources.ovalUrun1024_beyaz : Resources.ovalUrun_beyaz;
                    }
                }
                // The width and height come from the settings when positive and fall back to 100
                // for 0 or negative values.
                var b = new SimpleButton
                {
                    Tag = urnId,
                    ForeColor = Color.Black,
                    ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default,
                    BackgroundImageLayout = resim == null ? ImageLayout.Stretch : ImageLayout.Stretch,
                    BackgroundImage = img,
                    Font = Devex.font(),
                    Width = Ayar.UrunButonGenislik > 0 ? Ayar.UrunButonGenislik : 100,
                    Height = Ayar.UrunButonYukseklik > 0 ? Ayar.UrunButonYukseklik : 100,
                    Text = urunAdi
                };
                b.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
                // Narrow screens with no image get a 95x75 button and the 1024-sized hover and
                // pressed images; any other case keeps the configured size.
                if (Screen.PrimaryScreen.Bounds.Width < 1366 && img == null)
                {
                    b.Width = 95;
                    b.Height = 75;
                    // Hover and pressed images are set only when no picture bytes were passed, so
                    // they do not cover a product picture.
                    if (resim == null)
                    {
                        b.AppearanceHovered.Image = Resources.kareMavi1024;
                        b.AppearancePressed.Image = Resources.kareSari1024;
                    }

                }
                else
                {
                    if (resim == null)
                    {
                        b.AppearanceHovered.Image = Resources.kareMavi;
                        b.AppearancePressed.Image = Resources.kareSari;
                    }
                }
                // With a picture the name sits at the bottom centre, below the image.
                if (resim != null && Ayar.UrunResimli)
                {
                    b.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                    b.Appearance.TextOptions.VAlignment = VertAlignment.Bottom;
                    b.BackgroundImage = img;

                }
                // The price is added only when no picture bytes were passed, so bytes with
                // UrunResimli off show the oval without a price.
                if (resim == null)
                    b.Text += Devex.cekUrunFiyat(fyt);

                b = Transla(b);
                return b;
            }
            catch (Exception)
            {
                // Any failure, for example in Genel.ByteToImage, makes the method return null.
                return null;
            }
        }

        /// <summary>
        /// Tag is 0 and the label is the passed text; the layout is the same as PaketciButton.
        /// </summary>
        public static Button SubeButton(string Masa, int genislik, int yukseklik)
        {
            var b = new Button
            {
                Font = Devex.font(),
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                Width = genislik,
                Height = yukseklik,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = Resources.ovalMorYatay,
                Text = Masa,
                Tag = 0
            };
            b.FlatAppearance.MouseDownBackColor = Color.Transparent;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = Color.Transparent;
            b.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return b;
        }
       
        /// <summary>
        /// Identical to SubeButton: a purple oval with Tag 0.
        /// </summary>
        public static Button PaketciButton(string Masa, int genislik, int yukseklik)
        {
            var b = new Button
            {
                Font = Devex.font(),
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                Width = genislik,
                Height = yukseklik,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = Resources.ovalMorYatay,
                Text = Masa,
                Tag = 0
            };
            b.FlatAppearance.MouseDownBackColor = Color.Transparent;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = Color.Transparent;
            b.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return b;
        }

        public static Button BekletFisButton(int FisNo, decimal tt, string tezgahtar)
        {
            // An empty tezgahtar falls back to the slip number; null passes this check and leaves
            // the first line blank. For FisNo 12, tt 45.5 and tezgahtar "" the label is "12", a
            // new line and then 45.50 with "TL", in the current culture's number format.
            var txt = tezgahtar != "" ? tezgahtar : FisNo.ToString();
            var b = new Button
            {
                Tag = 0,
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = Resources.ovalTuruncuYatay,
                Font = Devex.font(14),
                Width = 100,
                Height = 80,
                Text = (txt) + Environment.NewLine + tt.ToString("n2") + "TL"
            };
            b.FlatAppearance.MouseDownBackColor = Color.Transparent;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = Color.Transparent;
            b.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return b;
        }

        /// <summary>
        /// Tag is FisNo when Odeme is 0 or less and 0 when Odeme is positive; a positive Odeme also
        /// selects the red oval instead of the green one.
        /// </summary>
        public static Button SiparisFisBolgeButton(int FisNo, string Musteri, decimal Odeme, DateTime GonderimTarihi, string gonderimSaati, bool gelAl, bool gonderildi)
        {
            var b = new Button
            {
                Tag = Odeme > 0 ? 0 : FisNo,
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = Odeme > 0 ? Resources.ovalKirmizi : Resources.ovalYesilYatay,
                Font = Devex.font(Musteri),
                Width = Ayar.PaketFisGenislik,
                Height = Ayar.PaketFisYukseklik,

            };
            b.FlatAppearance.MouseDownBackColor = Color.Transparent;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = Color.Transparent;
            // Unpaid slips show the delivery day and month with the given time, then the customer
            // or the slip number; for slip 57 sent at "19:30" with no customer the second line is
            // "57". Any other amount shows the customer or number, then the amount.
            if (Odeme==0)
                b.Text = GonderimTarihi.ToString("dd.MM") + " "+ gonderimSaati + "\n" + (string.IsNullOrEmpty(Musteri) ? FisNo.ToString() : Musteri);
            else
                b.Text += (string.IsNullOrEmpty(Musteri)? FisNo.ToString() : Musteri)+"\n" + Odeme.ToString("n2");
            // Take-away and sent slips replace the image and set Tag to 9999 or 9998; sent is
            // checked last, so a slip that is both ends with 9998.
            if(gelAl)
            {
                b.BackgroundImage = Resources.ovalYesilYatayGelAl;
                b.Tag = 9999;
            }
            if (gonderildi)
            {
                b.BackgroundImage = Resources.ovalYesilYatayGonderildi;
                b.Tag = 9998;
            }
            b.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return b;
        }

        /// <summary>
        /// Uses the same size settings as SiparisFisBolgeButton, so it matches the order slip
        /// buttons.
        /// </summary>
        public static Button YeniSiparisButton()
        {
            var b = new Button
            {
                Tag = 0,
                ForeColor = Color.WhiteSmoke,
                FlatStyle = FlatStyle.Flat,
                BackgroundImageLayout = ImageLayout.Stretch,
                BackgroundImage = Resources.ovalTuruncuYatay,
                Font = Devex.font(Dil.Yeni.ToUpper()),
                Width = Ayar.PaketFisGenislik,
                Height = Ayar.PaketFisYukseklik,
                Text = Dil.Yeni.ToUpper()
            };
            b.FlatAppearance.MouseDownBackColor = Color.Transparent;
            b.FlatAppearance.MouseOverBackColor = Color.Transparent;
            b.FlatAppearance.BorderSize = 0;
            b.BackColor = Color.Transparent;
            b.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            return b;
        }
    }

}
