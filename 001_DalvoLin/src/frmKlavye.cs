/*
 * Implements an on-screen touch keyboard form. Its keys append characters to one text box, and the
 * typed text goes to whichever other open form matches the Klavye mode passed to the constructor.
 * The form finds its target forms by name through Application.OpenForms, and each mode picks a
 * target and a method on it. Some modes send text live from the TextChanged handler on every
 * change, while others send it only when OK is pressed. The Load handler sets up the mode: it
 * positions the window, hides or disables controls, and prefills text. The elleme flag stops the
 * live forwarding while Load writes that prefill.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DalvoLin.Properties;
using Lib;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoLin
{
    public class frmKlavye : Form
    {
        /// <summary>
        /// The parameterless constructor leaves tip at the default value of Klavye, with no target
        /// text box and no prefill text.
        /// </summary>
        public frmKlavye()
        {
            this.InitializeComponent();
        }

        public frmKlavye(Klavye _tip)
        {
            this.InitializeComponent();
            this.tip = _tip;
        }

        /// <summary>
        /// This is the only constructor that sets txt, the text box that the KioskUrun,
        /// HighPrecision and Kargo modes pass back to their target forms; with any other
        /// constructor txt stays null.
        /// </summary>
        public frmKlavye(Klavye _tip, TextBox _txt, string _gelen)
        {
            this.InitializeComponent();
            this.tip = _tip;
            this.txt = _txt;
            this.gelen = _gelen;
        }

        public frmKlavye(Klavye _tip, string _gelen)
        {
            this.InitializeComponent();
            this.tip = _tip;
            this.gelen = _gelen;
        }

        /// <summary>
        /// bakiyeli is read only by the CariAra mode, which passes it along with each keyword to
        /// frmCariAra.KeywordListele.
        /// </summary>
        public frmKlavye(Klavye _tip, string _gelen, bool _bakiyeli)
        {
            this.InitializeComponent();
            this.tip = _tip;
            this.gelen = _gelen;
            this.bakiyeli = _bakiyeli;
        }

        /// <summary>
        /// This is the only constructor that sets fd, which btnOK_Click passes to
        /// frmSatis.IkramAciklamaTetikle in the Ikram and Notulet modes.
        /// </summary>
        public frmKlavye(Klavye _tip, string _gelen, frFis f)
        {
            this.InitializeComponent();
            this.tip = _tip;
            this.gelen = _gelen;
            this.fd = f;
        }

        /// <summary>
        /// Copies the Dil texts Bosluk, Ok, Sil and Vazgec, upper-cased, onto the space, OK, delete
        /// and cancel buttons.
        /// </summary>
        private void DilKontrol()
        {
            this.btnBosluk.Text = Dil.Bosluk.ToUpper();
            this.btnOK.Text = Dil.Ok.ToUpper();
            this.btnSil.Text = Dil.Sil.ToUpper();
            this.btnVazgec.Text = Dil.Vazgec.ToUpper();
        }

        private void frmKlavye_Load(object sender, EventArgs e)
        {
            // These nine modes dock the keyboard to the bottom edge of the screen; UrunAdi does
            // the same further down, and HighPrecision and Langate use KonumlaEntity instead.
            if (this.tip == Klavye.PaketFisAdres || this.tip == Klavye.KioskUrun || this.tip == Klavye.Kargo || this.tip == Klavye.CariAra || this.tip == Klavye.PaketOrder || this.tip == Klavye.Analizlist || this.tip == Klavye.IslemAciklamaInput || this.tip == Klavye.OdemeAciklama || this.tip == Klavye.GarsonAdi)
            {
                this.Konumla();
            }
            // In Analizlist mode the keyboard only sends single keystrokes through TextChanged, so
            // the text box and the OK and cancel buttons are hidden.
            if (this.tip == Klavye.Analizlist)
            {
                this.txtMetin.Visible = false;
                this.btnOK.Visible = false;
                this.btnVazgec.Visible = false;
            }
            // This general prefill also runs for HighPrecision, KioskUrun and Kargo, because it
            // excludes only PaketOrder; their own blocks below assign the same text again.
            if (this.tip != Klavye.PaketOrder && !string.IsNullOrEmpty(this.gelen))
            {
                this.txtMetin.Text = this.gelen;
            }
            // The prefill is written with elleme set so that txtMetin_TextChanged returns at once.
            // Without the flag, the PaketOrder branch there would forward the text to
            // frmPaketSiparis and clear the box before the user sees it.
            if (this.tip == Klavye.PaketOrder)
            {
                this.elleme = true;
                if (!string.IsNullOrEmpty(this.gelen))
                {
                    this.txtMetin.Text = this.gelen;
                }
                this.elleme = false;
            }
            // Uses the same elleme guard as PaketOrder for the second assignment, then places the
            // window 83 pixels above the bottom edge of the screen.
            if (this.tip == Klavye.HighPrecision)
            {
                this.elleme = true;
                if (!string.IsNullOrEmpty(this.gelen))
                {
                    this.txtMetin.Text = this.gelen;
                }
                this.elleme = false;
                this.KonumlaEntity();
            }
            if (this.tip == Klavye.KioskUrun)
            {
                if (!string.IsNullOrEmpty(this.gelen))
                {
                    this.txtMetin.Text = this.gelen;
                }
                // When the kiosk field being edited is txtTezgahFiyat, every letter key listed
                // here is disabled, along with space, dash and dot. The digit keys, the comma and
                // Q, W and X are left enabled.
                if (Genel.KioskUrun == "txtTezgahFiyat")
                {
                    this.btnA.Enabled = false;
                    this.btnB.Enabled = false;
                    this.btnC.Enabled = false;
                    this.btnC2.Enabled = false;
                    this.btnD.Enabled = false;
                    this.btnE.Enabled = false;
                    this.btnF.Enabled = false;
                    this.btnG.Enabled = false;
                    this.btnYumusak.Enabled = false;
                    this.btnH.Enabled = false;
                    this.btnI.Enabled = false;
                    this.btnI2.Enabled = false;
                    this.btnJ.Enabled = false;
                    this.btnK.Enabled = false;
                    this.btnL.Enabled = false;
                    this.btnM.Enabled = false;
                    this.btnN.Enabled = false;
                    this.btnO.Enabled = false;
                    this.btnO2.Enabled = false;
                    this.btnP.Enabled = false;
                    this.btnR.Enabled = false;
                    this.btnS.Enabled = false;
                    this.btnS2.Enabled = false;
                    this.btnT.Enabled = false;
                    this.btnU.Enabled = false;
                    this.btnU2.Enabled = false;
                    this.btnV.Enabled = false;
                    this.btnY.Enabled = false;
                    this.btnZ.Enabled = false;
                    this.btnBosluk.Enabled = false;
                    this.btnTire.Enabled = false;
                    this.btnNokta.Enabled = false;
                }
            }
            if (this.tip == Klavye.Kargo && !string.IsNullOrEmpty(this.gelen))
            {
                this.txtMetin.Text = this.gelen;
            }
            if (this.tip == Klavye.UrunAdi)
            {
                this.txtMetin.Visible = false;
                this.Konumla();
            }
            if (this.tip == Klavye.Langate)
            {
                this.txtMetin.Visible = false;
                this.KonumlaEntity();
                this.btnOK.Visible = false;
                this.btnVazgec.Visible = false;
            }
            // The form is not yet visible during Load, so this focus request may not take effect;
            // frmKlavye_Shown asks again once the window is on screen.
            this.txtMetin.Focus();
        }

        private void frmKlavye_Shown(object sender, EventArgs e)
        {
            this.txtMetin.Focus();
        }

        /// <summary>
        /// Centres the form horizontally and lifts its bottom edge 83 pixels above the bottom of
        /// the screen found for an empty rectangle at the origin. Example: a 1920x1080 screen and a
        /// 787x339 form give x = (1920 - 787) / 2 = 566 after integer division, and y = 1080 - 339
        /// - 83 = 658.
        /// </summary>
        private void KonumlaEntity()
        {
            this.Location = new Point(Convert.ToInt32((decimal)Screen.GetBounds(new Rectangle()).Width - Math.Ceiling((decimal)this.Width)) / 2, Screen.GetBounds(new Rectangle()).Height - this.Height - 83);
        }

        /// <summary>
        /// Same horizontal centring as KonumlaEntity, but the bottom edge sits flush with the
        /// bottom of the screen: on 1920x1080, a 339-high form gets y = 741. A failure is written
        /// to the text log and the method returns false; success returns true.
        /// </summary>
        private bool Konumla()
        {
            bool result;
            try
            {
                this.Location = new Point(Convert.ToInt32((decimal)Screen.GetBounds(new Rectangle()).Width - Math.Ceiling((decimal)this.Width)) / 2, Screen.GetBounds(new Rectangle()).Height - this.Height);
                result = true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTxt("Klavye Konumla - " + ex.Message.ToString());
                result = false;
            }
            return result;
        }

        private void btnVazgec_Click(object sender, EventArgs e)
        {
            // In PaketFisAdres mode the keyboard is paired with the product search form, so
            // cancelling also closes frmUrunAra if it is open.
            if (this.tip == Klavye.PaketFisAdres && Application.OpenForms["frmUrunAra"] is frmUrunAra frmUrunAra)
            {
                frmUrunAra.Close();
            }
            this.Close();
        }

        /// <summary>
        /// Each key handler appends the button's caption. Every assignment to Text raises
        /// txtMetin_TextChanged, which drives the live search or forwarding for the current mode.
        /// </summary>
        private void btn1_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn1.Text;
        }

        private void btn2_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn2.Text;
        }

        private void btn3_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn3.Text;
        }

        private void btn4_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn4.Text;
        }

        private void btn5_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn5.Text;
        }

        private void btn6_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn6.Text;
        }

        private void btn7_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn7.Text;
        }

        private void btn8_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn8.Text;
        }

        private void btn9_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn9.Text;
        }

        private void btn0_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btn0.Text;
        }

        private void btnTire_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnTire.Text;
        }

        /// <summary>
        /// Outside PaketOrder this is a backspace: "AB" becomes "A", and an empty box is left
        /// alone.
        /// </summary>
        private void btnSil_Click(object sender, EventArgs e)
        {
            if (this.tip != Klavye.PaketOrder)
            {
                if (this.txtMetin.Text.Length > 0)
                {
                    this.txtMetin.Text = this.txtMetin.Text.Substring(0, this.txtMetin.Text.Length - 1);
                    return;
                }
            }
            else
            {
                // In PaketOrder mode, Sil hands the current trimmed text to
                // frmPaketSiparis.KlavyeTetikle with true instead of deleting one character, then
                // empties the box.
                if (Application.OpenForms["frmPaketSiparis"] is frmPaketSiparis frmPaketSiparis)
                {
                    frmPaketSiparis.KlavyeTetikle(this.txtMetin.Text.Trim(), true);
                }
                this.txtMetin.Clear();
            }
        }

        /// <summary>
        /// Appends a literal space, because the button caption is a word rather than the character
        /// it enters.
        /// </summary>
        private void btnBosluk_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += " ";
        }

        private void btnH_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnH.Text;
        }

        private void btnY_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnY.Text;
        }

        private void btnL_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnL.Text;
        }

        private void btnO_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnO.Text;
        }

        private void btnD_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnD.Text;
        }

        private void btnE_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnE.Text;
        }

        private void btnVirgul_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnVirgul.Text;
        }

        /// <summary>
        /// The Turkish letters Ü, İ, Ğ, Ş, Ç and Ö are appended as fixed strings rather than read
        /// from the button captions.
        /// </summary>
        private void btnU2_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += "Ü";
        }

        private void btnI2_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += "İ";
        }

        private void btnYumusak_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += "Ğ";
        }

        private void btnG_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnG.Text;
        }

        private void btnT_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnT.Text;
        }

        private void btnK_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnK.Text;
        }

        private void btnI_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnI.Text;
        }

        private void btnS_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnS.Text;
        }

        private void btnW_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnW.Text;
        }

        private void btnS2_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += "Ş";
        }

        private void btnP_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnP.Text;
        }

        private void btnF_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnF.Text;
        }

        private void btnR_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnR.Text;
        }

        private void btnJ_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnJ.Text;
        }

        private void btnU_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnU.Text;
        }

        private void btnA_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnA.Text;
        }

        private void btnQ_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnQ.Text;
        }

        private void btnN_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnN.Text;
        }

        private void btnC2_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += "Ç";
        }

        private void btnC_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnC.Text;
        }

        private void btnB_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnB.Text;
        }

        private void btnO2_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += "Ö";
        }

        private void btnX_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnX.Text;
        }

        private void btnNokta_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnNokta.Text;
        }

        private void btnV_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnV.Text;
        }

        private void btnM_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnM.Text;
        }

        private void btnZ_Click(object sender, EventArgs e)
        {
            this.txtMetin.Text += this.btnZ.Text;
        }

        /// <summary>
        /// Pressing OK with an empty box does nothing and the keyboard stays open. Otherwise the
        /// mode chooses where the text goes and whether the form closes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.txtMetin.Text.Length == 0)
            {
                return;
            }
            // In PaketFisAdres mode the keyboard closes only if frmUrunAra is open and has at
            // least one result, after that result is selected. Otherwise the chain ends and the
            // keyboard stays open.
            if (this.tip == Klavye.PaketFisAdres)
            {
                if (Application.OpenForms["frmUrunAra"] is frmUrunAra frmUrunAra)
                {
                    if (frmUrunAra.SonucSayisi() > 0)
                    {
                        frmUrunAra.UrunSec();
                        this.Close();
                        return;
                    }
                }
            }
            else if (this.tip == Klavye.PaketOrder)
            {
                // PaketOrder asks frmPaketSiparis to save and returns without closing the
                // keyboard. If that form isn't open, nothing happens.
                if (Application.OpenForms["frmPaketSiparis"] is frmPaketSiparis frmPaketSiparis)
                {
                    frmPaketSiparis.KaydetTetikle();
                    return;
                }
            }
            else if (this.tip == Klavye.OdenmeyenHesap)
            {
                if (Application.OpenForms["frmHesapAl"] is frmHesapAl frmHesapAl)
                {
                    frmHesapAl.OdenmezTetikle(this.txtMetin.Text.Trim());
                }
                this.Close();
                return;
            }
            else
            {
                // Ikram and Notulet both send the trimmed text and fd to the same frmSatis method.
                if (this.tip == Klavye.Ikram)
                {
                    if (Application.OpenForms["frmSatis"] is frmSatis frmSatis)
                    {
                        frmSatis.IkramAciklamaTetikle(this.txtMetin.Text.Trim(), this.fd);
                    }
                    this.Close();
                    return;
                }
                if (this.tip == Klavye.Notulet)
                {
                    if (Application.OpenForms["frmSatis"] is frmSatis frmSatis2)
                    {
                        frmSatis2.IkramAciklamaTetikle(this.txtMetin.Text.Trim(), this.fd);
                    }
                    this.Close();
                    return;
                }
                if (this.tip == Klavye.OdemeAciklama)
                {
                    if (Application.OpenForms["frmSatis"] is frmSatis frmSatis3)
                    {
                        frmSatis3.iptalAciklamaYakala(this.txtMetin.Text.Trim());
                    }
                    this.Close();
                    return;
                }
                // KioskUrun, Kargo and HighPrecision have already pushed every change through
                // TextChanged, so OK only closes the keyboard.
                if (this.tip == Klavye.KioskUrun)
                {
                    this.Close();
                    return;
                }
                if (this.tip == Klavye.Kargo)
                {
                    this.Close();
                    return;
                }
                if (this.tip == Klavye.HighPrecision)
                {
                    this.Close();
                    return;
                }
                // Any mode not handled above sends the trimmed text together with tip to
                // frmSatis.KlavyeTetikle, which lets that form tell the modes apart. The keyboard
                // closes even if frmSatis isn't open.
                if (Application.OpenForms["frmSatis"] is frmSatis frmSatis4)
                {
                    frmSatis4.KlavyeTetikle(this.txtMetin.Text.Trim(), this.tip);
                }
                this.Close();
            }
        }

        /// <summary>
        /// Live forwarding. While elleme is true, set only around the prefill in Load, changes are
        /// ignored. Each case forwards to its target only when that form is open, and modes not
        /// listed do nothing.
        /// </summary>
        private void txtMetin_TextChanged(object sender, EventArgs e)
        {
            if (this.elleme)
            {
                return;
            }
            switch (this.tip)
            {
                // UrunAdi, PaketFisAdres and CariAra re-run a keyword search on the target form
                // with the trimmed text after every keystroke.
                case Klavye.UrunAdi:
                    {
                        if (Application.OpenForms["frmUrunList"] is frmUrunList frmUrunList)
                        {
                            frmUrunList.KeywordListele(this.txtMetin.Text.Trim());
                        }
                        break;
                    }
                case Klavye.PaketFisAdres:
                    {
                        if (Application.OpenForms["frmUrunAra"] is frmUrunAra frmUrunAra)
                        {
                            frmUrunAra.KeywordListele(this.txtMetin.Text.Trim());
                        }
                        break;
                    }
                case Klavye.KioskUrun:
                    {
                        if (Application.OpenForms["frmKioskUrun"] is frmKioskUrun frmKioskUrun)
                        {
                            frmKioskUrun.AciklamaTetikle(this.txt, this.txtMetin.Text.Trim());
                        }
                        break;
                    }
                case Klavye.HighPrecision:
                    {
                        if (Application.OpenForms["frmMasaAdi"] is frmMasaAdi frmMasaAdi)
                        {
                            frmMasaAdi.NotTetikle(this.txt, this.txtMetin.Text.Trim());
                        }
                        break;
                    }
                case Klavye.Kargo:
                    {
                        if (Application.OpenForms["frmKioskCariEkle"] is frmKioskCariEkle frmKioskCariEkle)
                        {
                            frmKioskCariEkle.AciklamaTetikle(this.txt, this.txtMetin.Text.Trim());
                        }
                        break;
                    }
                case Klavye.CariAra:
                    {
                        if (Application.OpenForms["frmCariAra"] is frmCariAra frmCariAra)
                        {
                            frmCariAra.KeywordListele(this.txtMetin.Text.Trim(), this.bakiyeli);
                        }
                        break;
                    }
                case Klavye.PaketOrder:
                    {
                        // Forwards the untrimmed text and clears the box at once, so each key
                        // press reaches frmPaketSiparis as a single step. Example: pressing 5
                        // sends "5" with false. Clear then raises this handler again with an empty
                        // box, which the length check skips.
                        if (Application.OpenForms["frmPaketSiparis"] is frmPaketSiparis frmPaketSiparis && this.txtMetin.Text.Length > 0)
                        {
                            frmPaketSiparis.KlavyeTetiklePaket(this.txtMetin.Text, false);
                        }
                        this.txtMetin.Clear();
                        break;
                    }
                case Klavye.Analizlist:
                    {
                        // If frmRezervasyon is not open the handler returns. When it is open, only
                        // the last character typed is sent: text "AB" sends "B".
                        if (!(Application.OpenForms["frmRezervasyon"] is frmRezervasyon frmRezervasyon))
                        {
                            return;
                        }
                        if (this.txtMetin.Text.Length > 0)
                        {
                            frmRezervasyon.KlavyeTetikle(this.txtMetin.Text.Substring(this.txtMetin.Text.Length - 1, 1));
                        }
                        break;
                    }
                case Klavye.IslemAciklamaInput:
                    {
                        if (Application.OpenForms["frmKasiyerKasa"] is frmKasiyerKasa frmKasiyerKasa)
                        {
                            frmKasiyerKasa.AciklamaTetikle(this.txtMetin.Text.Trim());
                            break;
                        }
                        break;
                    }
                case Klavye.GarsonAdi:
                    {
                        if (Application.OpenForms["frmGarson"] is frmGarson frmGarson)
                        {
                            frmGarson.GarsonAdiTetikle(this.txtMetin.Text.Trim());
                        }
                        break;
                    }
                default:
                    {
                        return;
                    }
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the keyboard in rows: digits, then letters, with space, OK and cancel on the
        /// bottom row. The text box is docked at the top. Every button has AllowFocus set to false,
        /// so a tap leaves focus in txtMetin. The form has no border, stays on top of other windows
        /// and is hidden from the taskbar.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmKlavye));
            this.btnVazgec = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.btnSil = new SimpleButton();
            this.btnN = new SimpleButton();
            this.btnH = new SimpleButton();
            this.btnY = new SimpleButton();
            this.btn6 = new SimpleButton();
            this.btnC2 = new SimpleButton();
            this.btnL = new SimpleButton();
            this.btnO = new SimpleButton();
            this.btn9 = new SimpleButton();
            this.btnBosluk = new SimpleButton();
            this.btnC = new SimpleButton();
            this.btnD = new SimpleButton();
            this.btnE = new SimpleButton();
            this.btn3 = new SimpleButton();
            this.btnVirgul = new SimpleButton();
            this.btnU2 = new SimpleButton();
            this.btnI2 = new SimpleButton();
            this.btnYumusak = new SimpleButton();
            this.btnTire = new SimpleButton();
            this.btnB = new SimpleButton();
            this.btnG = new SimpleButton();
            this.btnT = new SimpleButton();
            this.btn5 = new SimpleButton();
            this.btnO2 = new SimpleButton();
            this.btnK = new SimpleButton();
            this.btnI = new SimpleButton();
            this.btn8 = new SimpleButton();
            this.btnX = new SimpleButton();
            this.btnS = new SimpleButton();
            this.btnW = new SimpleButton();
            this.btn2 = new SimpleButton();
            this.btnNokta = new SimpleButton();
            this.btnS2 = new SimpleButton();
            this.btnP = new SimpleButton();
            this.btn0 = new SimpleButton();
            this.btnV = new SimpleButton();
            this.btnF = new SimpleButton();
            this.btnR = new SimpleButton();
            this.btn4 = new SimpleButton();
            this.btnM = new SimpleButton();
            this.btnJ = new SimpleButton();
            this.btnU = new SimpleButton();
            this.btn7 = new SimpleButton();
            this.btnZ = new SimpleButton();
            this.btnA = new SimpleButton();
            this.btnQ = new SimpleButton();
            this.btn1 = new SimpleButton();
            this.txtMetin = new TextBox();
            this.SuspendLayout();
            this.btnVazgec.AllowFocus = false;
            this.btnVazgec.Appearance.BackColor = Color.Transparent;
            this.btnVazgec.Appearance.Font = new Font("Calibri", 24F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnVazgec.Appearance.ForeColor = Color.WhiteSmoke;
            this.btnVazgec.Appearance.Options.UseBackColor = true;
            this.btnVazgec.Appearance.Options.UseFont = true;
            this.btnVazgec.Appearance.Options.UseForeColor = true;
            this.btnVazgec.BackgroundImage = Resources.ovalKirmiziYatay;
            this.btnVazgec.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnVazgec.ButtonStyle = BorderStyles.NoBorder;
            this.btnVazgec.Location = new Point(14, 288);
            this.btnVazgec.Margin = new Padding(6);
            this.btnVazgec.Name = "btnVazgec";
            this.btnVazgec.Size = new Size(127, 45);
            this.btnVazgec.TabIndex = 54;
            this.btnVazgec.Text = "VAZGEÇ";
            this.btnVazgec.Click += new EventHandler(this.btnVazgec_Click);
            this.btnOK.AllowFocus = false;
            this.btnOK.Appearance.BackColor = Color.Transparent;
            this.btnOK.Appearance.Font = new Font("Calibri", 27.75F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnOK.Appearance.ForeColor = Color.WhiteSmoke;
            this.btnOK.Appearance.Options.UseBackColor = true;
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.Appearance.Options.UseForeColor = true;
            this.btnOK.BackgroundImage = Resources.ovalMaviYatay;
            this.btnOK.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnOK.ButtonStyle = BorderStyles.NoBorder;
            this.btnOK.Location = new Point(667, 234);
            this.btnOK.Margin = new Padding(6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(111, 101);
            this.btnOK.TabIndex = 53;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnSil.AllowFocus = false;
            this.btnSil.Appearance.BackColor = Color.Transparent;
            this.btnSil.Appearance.Font = new Font("Calibri", 24F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnSil.Appearance.ForeColor = Color.WhiteSmoke;
            this.btnSil.Appearance.Options.UseBackColor = true;
            this.btnSil.Appearance.Options.UseFont = true;
            this.btnSil.Appearance.Options.UseForeColor = true;
            this.btnSil.BackgroundImage = Resources.ovalTuruncuYatay;
            this.btnSil.BackgroundImageLayout = ImageLayout.Stretch;
            this.btnSil.ButtonStyle = BorderStyles.NoBorder;
            this.btnSil.Location = new Point(644, 63);
            this.btnSil.Margin = new Padding(6);
            this.btnSil.Name = "btnSil";
            this.btnSil.Size = new Size(134, 45);
            this.btnSil.TabIndex = 31;
            this.btnSil.Text = "SİL";
            this.btnSil.Click += new EventHandler(this.btnSil_Click);
            this.btnN.AllowFocus = false;
            this.btnN.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnN.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnN.Appearance.Options.UseFont = true;
            this.btnN.Appearance.Options.UseForeColor = true;
            this.btnN.Location = new Point(382, 234);
            this.btnN.Margin = new Padding(6);
            this.btnN.Name = "btnN";
            this.btnN.Size = new Size(45, 45);
            this.btnN.TabIndex = 32;
            this.btnN.Text = "N";
            this.btnN.Click += new EventHandler(this.btnN_Click);
            this.btnH.AllowFocus = false;
            this.btnH.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnH.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnH.Appearance.Options.UseFont = true;
            this.btnH.Appearance.Options.UseForeColor = true;
            this.btnH.Location = new Point(356, 177);
            this.btnH.Margin = new Padding(6);
            this.btnH.Name = "btnH";
            this.btnH.Size = new Size(45, 45);
            this.btnH.TabIndex = 33;
            this.btnH.Text = "H";
            this.btnH.Click += new EventHandler(this.btnH_Click);
            this.btnY.AllowFocus = false;
            this.btnY.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnY.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnY.Appearance.Options.UseFont = true;
            this.btnY.Appearance.Options.UseForeColor = true;
            this.btnY.Location = new Point(324, 120);
            this.btnY.Margin = new Padding(6);
            this.btnY.Name = "btnY";
            this.btnY.Size = new Size(45, 45);
            this.btnY.TabIndex = 34;
            this.btnY.Text = "Y";
            this.btnY.Click += new EventHandler(this.btnY_Click);
            this.btn6.AllowFocus = false;
            this.btn6.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn6.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn6.Appearance.Options.UseFont = true;
            this.btn6.Appearance.Options.UseForeColor = true;
            this.btn6.Location = new Point(299, 63);
            this.btn6.Margin = new Padding(6);
            this.btn6.Name = "btn6";
            this.btn6.Size = new Size(45, 45);
            this.btn6.TabIndex = 35;
            this.btn6.Text = "6";
            this.btn6.Click += new EventHandler(this.btn6_Click);
            this.btnC2.AllowFocus = false;
            this.btnC2.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnC2.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnC2.Appearance.Options.UseFont = true;
            this.btnC2.Appearance.Options.UseForeColor = true;
            this.btnC2.Location = new Point(553, 234);
            this.btnC2.Margin = new Padding(6);
            this.btnC2.Name = "btnC2";
            this.btnC2.Size = new Size(45, 45);
            this.btnC2.TabIndex = 36;
            this.btnC2.Text = "Ç";
            this.btnC2.Click += new EventHandler(this.btnC2_Click);
            this.btnL.AllowFocus = false;
            this.btnL.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnL.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnL.Appearance.Options.UseFont = true;
            this.btnL.Appearance.Options.UseForeColor = true;
            this.btnL.Location = new Point(530, 177);
            this.btnL.Margin = new Padding(6);
            this.btnL.Name = "btnL";
            this.btnL.Size = new Size(45, 45);
            this.btnL.TabIndex = 37;
            this.btnL.Text = "L";
            this.btnL.Click += new EventHandler(this.btnL_Click);
            this.btnO.AllowFocus = false;
            this.btnO.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnO.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnO.Appearance.Options.UseFont = true;
            this.btnO.Appearance.Options.UseForeColor = true;
            this.btnO.Location = new Point(496, 120);
            this.btnO.Margin = new Padding(6);
            this.btnO.Name = "btnO";
            this.btnO.Size = new Size(45, 45);
            this.btnO.TabIndex = 38;
            this.btnO.Text = "O";
            this.btnO.Click += new EventHandler(this.btnO_Click);
            this.btn9.AllowFocus = false;
            this.btn9.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn9.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn9.Appearance.Options.UseFont = true;
            this.btn9.Appearance.Options.UseForeColor = true;
            this.btn9.Location = new Point(473, 63);
            this.btn9.Margin = new Padding(6);
            this.btn9.Name = "btn9";
            this.btn9.Size = new Size(45, 45);
            this.btn9.TabIndex = 39;
            this.btn9.Text = "9";
            this.btn9.Click += new EventHandler(this.btn9_Click);
            this.btnBosluk.AllowFocus = false;
            this.btnBosluk.Appearance.Font = new Font("Calibri", 21.75F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnBosluk.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnBosluk.Appearance.Options.UseFont = true;
            this.btnBosluk.Appearance.Options.UseForeColor = true;
            this.btnBosluk.Location = new Point(210, 294);
            this.btnBosluk.Margin = new Padding(6);
            this.btnBosluk.Name = "btnBosluk";
            this.btnBosluk.Size = new Size(388, 41);
            this.btnBosluk.TabIndex = 41;
            this.btnBosluk.Text = "BOŞLUK";
            this.btnBosluk.Click += new EventHandler(this.btnBosluk_Click);
            this.btnC.AllowFocus = false;
            this.btnC.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnC.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnC.Appearance.Options.UseFont = true;
            this.btnC.Appearance.Options.UseForeColor = true;
            this.btnC.Location = new Point(210, 234);
            this.btnC.Margin = new Padding(6);
            this.btnC.Name = "btnC";
            this.btnC.Size = new Size(45, 45);
            this.btnC.TabIndex = 52;
            this.btnC.Text = "C";
            this.btnC.Click += new EventHandler(this.btnC_Click);
            this.btnD.AllowFocus = false;
            this.btnD.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnD.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnD.Appearance.Options.UseFont = true;
            this.btnD.Appearance.Options.UseForeColor = true;
            this.btnD.Location = new Point(185, 177);
            this.btnD.Margin = new Padding(6);
            this.btnD.Name = "btnD";
            this.btnD.Size = new Size(45, 45);
            this.btnD.TabIndex = 42;
            this.btnD.Text = "D";
            this.btnD.Click += new EventHandler(this.btnD_Click);
            this.btnE.AllowFocus = false;
            this.btnE.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnE.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnE.Appearance.Options.UseFont = true;
            this.btnE.Appearance.Options.UseForeColor = true;
            this.btnE.Location = new Point(153, 120);
            this.btnE.Margin = new Padding(6);
            this.btnE.Name = "btnE";
            this.btnE.Size = new Size(45, 45);
            this.btnE.TabIndex = 43;
            this.btnE.Text = "E";
            this.btnE.Click += new EventHandler(this.btnE_Click);
            this.btn3.AllowFocus = false;
            this.btn3.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn3.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn3.Appearance.Options.UseFont = true;
            this.btn3.Appearance.Options.UseForeColor = true;
            this.btn3.Location = new Point(128, 63);
            this.btn3.Margin = new Padding(6);
            this.btn3.Name = "btn3";
            this.btn3.Size = new Size(45, 45);
            this.btn3.TabIndex = 44;
            this.btn3.Text = "3";
            this.btn3.Click += new EventHandler(this.btn3_Click);
            this.btnVirgul.AllowFocus = false;
            this.btnVirgul.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnVirgul.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnVirgul.Appearance.Options.UseFont = true;
            this.btnVirgul.Appearance.Options.UseForeColor = true;
            this.btnVirgul.Location = new Point(701, 177);
            this.btnVirgul.Margin = new Padding(6);
            this.btnVirgul.Name = "btnVirgul";
            this.btnVirgul.Size = new Size(45, 45);
            this.btnVirgul.TabIndex = 45;
            this.btnVirgul.Text = ",";
            this.btnVirgul.Click += new EventHandler(this.btnVirgul_Click);
            this.btnU2.AllowFocus = false;
            this.btnU2.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnU2.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnU2.Appearance.Options.UseFont = true;
            this.btnU2.Appearance.Options.UseForeColor = true;
            this.btnU2.Location = new Point(667, 120);
            this.btnU2.Margin = new Padding(6);
            this.btnU2.Name = "btnU2";
            this.btnU2.Size = new Size(45, 45);
            this.btnU2.TabIndex = 46;
            this.btnU2.Text = "Ü";
            this.btnU2.Click += new EventHandler(this.btnU2_Click);
            this.btnI2.AllowFocus = false;
            this.btnI2.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnI2.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnI2.Appearance.Options.UseFont = true;
            this.btnI2.Appearance.Options.UseForeColor = true;
            this.btnI2.Location = new Point(644, 177);
            this.btnI2.Margin = new Padding(6);
            this.btnI2.Name = "btnI2";
            this.btnI2.Size = new Size(45, 45);
            this.btnI2.TabIndex = 47;
            this.btnI2.Text = "İ";
            this.btnI2.Click += new EventHandler(this.btnI2_Click);
            this.btnYumusak.AllowFocus = false;
            this.btnYumusak.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnYumusak.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnYumusak.Appearance.Options.UseFont = true;
            this.btnYumusak.Appearance.Options.UseForeColor = true;
            this.btnYumusak.Location = new Point(610, 120);
            this.btnYumusak.Margin = new Padding(6);
            this.btnYumusak.Name = "btnYumusak";
            this.btnYumusak.Size = new Size(45, 45);
            this.btnYumusak.TabIndex = 48;
            this.btnYumusak.Text = "Ğ";
            this.btnYumusak.Click += new EventHandler(this.btnYumusak_Click);
            this.btnTire.AllowFocus = false;
            this.btnTire.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnTire.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnTire.Appearance.Options.UseFont = true;
            this.btnTire.Appearance.Options.UseForeColor = true;
            this.btnTire.Location = new Point(587, 63);
            this.btnTire.Margin = new Padding(6);
            this.btnTire.Name = "btnTire";
            this.btnTire.Size = new Size(45, 45);
            this.btnTire.TabIndex = 49;
            this.btnTire.Text = "-";
            this.btnTire.Click += new EventHandler(this.btnTire_Click);
            this.btnB.AllowFocus = false;
            this.btnB.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnB.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnB.Appearance.Options.UseFont = true;
            this.btnB.Appearance.Options.UseForeColor = true;
            this.btnB.Location = new Point(324, 234);
            this.btnB.Margin = new Padding(6);
            this.btnB.Name = "btnB";
            this.btnB.Size = new Size(45, 45);
            this.btnB.TabIndex = 50;
            this.btnB.Text = "B";
            this.btnB.Click += new EventHandler(this.btnB_Click);
            this.btnG.AllowFocus = false;
            this.btnG.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnG.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnG.Appearance.Options.UseFont = true;
            this.btnG.Appearance.Options.UseForeColor = true;
            this.btnG.Location = new Point(299, 177);
            this.btnG.Margin = new Padding(6);
            this.btnG.Name = "btnG";
            this.btnG.Size = new Size(45, 45);
            this.btnG.TabIndex = 51;
            this.btnG.Text = "G";
            this.btnG.Click += new EventHandler(this.btnG_Click);
            this.btnT.AllowFocus = false;
            this.btnT.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnT.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnT.Appearance.Options.UseFont = true;
            this.btnT.Appearance.Options.UseForeColor = true;
            this.btnT.Location = new Point(267, 120);
            this.btnT.Margin = new Padding(6);
            this.btnT.Name = "btnT";
            this.btnT.Size = new Size(45, 45);
            this.btnT.TabIndex = 30;
            this.btnT.Text = "T";
            this.btnT.Click += new EventHandler(this.btnT_Click);
            this.btn5.AllowFocus = false;
            this.btn5.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn5.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn5.Appearance.Options.UseFont = true;
            this.btn5.Appearance.Options.UseForeColor = true;
            this.btn5.Location = new Point(242, 63);
            this.btn5.Margin = new Padding(6);
            this.btn5.Name = "btn5";
            this.btn5.Size = new Size(45, 45);
            this.btn5.TabIndex = 29;
            this.btn5.Text = "5";
            this.btn5.Click += new EventHandler(this.btn5_Click);
            this.btnO2.AllowFocus = false;
            this.btnO2.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnO2.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnO2.Appearance.Options.UseFont = true;
            this.btnO2.Appearance.Options.UseForeColor = true;
            this.btnO2.Location = new Point(496, 234);
            this.btnO2.Margin = new Padding(6);
            this.btnO2.Name = "btnO2";
            this.btnO2.Size = new Size(45, 45);
            this.btnO2.TabIndex = 28;
            this.btnO2.Text = "Ö";
            this.btnO2.Click += new EventHandler(this.btnO2_Click);
            this.btnK.AllowFocus = false;
            this.btnK.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnK.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnK.Appearance.Options.UseFont = true;
            this.btnK.Appearance.Options.UseForeColor = true;
            this.btnK.Location = new Point(473, 177);
            this.btnK.Margin = new Padding(6);
            this.btnK.Name = "btnK";
            this.btnK.Size = new Size(45, 45);
            this.btnK.TabIndex = 27;
            this.btnK.Text = "K";
            this.btnK.Click += new EventHandler(this.btnK_Click);
            this.btnI.AllowFocus = false;
            this.btnI.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnI.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnI.Appearance.Options.UseFont = true;
            this.btnI.Appearance.Options.UseForeColor = true;
            this.btnI.Location = new Point(439, 120);
            this.btnI.Margin = new Padding(6);
            this.btnI.Name = "btnI";
            this.btnI.Size = new Size(45, 45);
            this.btnI.TabIndex = 6;
            this.btnI.Text = "I";
            this.btnI.Click += new EventHandler(this.btnI_Click);
            this.btn8.AllowFocus = false;
            this.btn8.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn8.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn8.Appearance.Options.UseFont = true;
            this.btn8.Appearance.Options.UseForeColor = true;
            this.btn8.Location = new Point(416, 63);
            this.btn8.Margin = new Padding(6);
            this.btn8.Name = "btn8";
            this.btn8.Size = new Size(45, 45);
            this.btn8.TabIndex = 7;
            this.btn8.Text = "8";
            this.btn8.Click += new EventHandler(this.btn8_Click);
            this.btnX.AllowFocus = false;
            this.btnX.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnX.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnX.Appearance.Options.UseFont = true;
            this.btnX.Appearance.Options.UseForeColor = true;
            this.btnX.Location = new Point(153, 234);
            this.btnX.Margin = new Padding(6);
            this.btnX.Name = "btnX";
            this.btnX.Size = new Size(45, 45);
            this.btnX.TabIndex = 8;
            this.btnX.Text = "X";
            this.btnX.Click += new EventHandler(this.btnX_Click);
            this.btnS.AllowFocus = false;
            this.btnS.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnS.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnS.Appearance.Options.UseFont = true;
            this.btnS.Appearance.Options.UseForeColor = true;
            this.btnS.Location = new Point(128, 177);
            this.btnS.Margin = new Padding(6);
            this.btnS.Name = "btnS";
            this.btnS.Size = new Size(45, 45);
            this.btnS.TabIndex = 9;
            this.btnS.Text = "S";
            this.btnS.Click += new EventHandler(this.btnS_Click);
            this.btnW.AllowFocus = false;
            this.btnW.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnW.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnW.Appearance.Options.UseFont = true;
            this.btnW.Appearance.Options.UseForeColor = true;
            this.btnW.Location = new Point(96, 120);
            this.btnW.Margin = new Padding(6);
            this.btnW.Name = "btnW";
            this.btnW.Size = new Size(45, 45);
            this.btnW.TabIndex = 10;
            this.btnW.Text = "W";
            this.btnW.Click += new EventHandler(this.btnW_Click);
            this.btn2.AllowFocus = false;
            this.btn2.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn2.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn2.Appearance.Options.UseFont = true;
            this.btn2.Appearance.Options.UseForeColor = true;
            this.btn2.Location = new Point(71, 63);
            this.btn2.Margin = new Padding(6);
            this.btn2.Name = "btn2";
            this.btn2.Size = new Size(45, 45);
            this.btn2.TabIndex = 11;
            this.btn2.Text = "2";
            this.btn2.Click += new EventHandler(this.btn2_Click);
            this.btnNokta.AllowFocus = false;
            this.btnNokta.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnNokta.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnNokta.Appearance.Options.UseFont = true;
            this.btnNokta.Appearance.Options.UseForeColor = true;
            this.btnNokta.Location = new Point(610, 234);
            this.btnNokta.Margin = new Padding(6);
            this.btnNokta.Name = "btnNokta";
            this.btnNokta.Size = new Size(45, 45);
            this.btnNokta.TabIndex = 12;
            this.btnNokta.Text = ".";
            this.btnNokta.Click += new EventHandler(this.btnNokta_Click);
            this.btnS2.AllowFocus = false;
            this.btnS2.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnS2.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnS2.Appearance.Options.UseFont = true;
            this.btnS2.Appearance.Options.UseForeColor = true;
            this.btnS2.Location = new Point(587, 177);
            this.btnS2.Margin = new Padding(6);
            this.btnS2.Name = "btnS2";
            this.btnS2.Size = new Size(45, 45);
            this.btnS2.TabIndex = 13;
            this.btnS2.Text = "Ş";
            this.btnS2.Click += new EventHandler(this.btnS2_Click);
            this.btnP.AllowFocus = false;
            this.btnP.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnP.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnP.Appearance.Options.UseFont = true;
            this.btnP.Appearance.Options.UseForeColor = true;
            this.btnP.Location = new Point(553, 120);
            this.btnP.Margin = new Padding(6);
            this.btnP.Name = "btnP";
            this.btnP.Size = new Size(45, 45);
            this.btnP.TabIndex = 14;
            this.btnP.Text = "P";
            this.btnP.Click += new EventHandler(this.btnP_Click);
            this.btn0.AllowFocus = false;
            this.btn0.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn0.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn0.Appearance.Options.UseFont = true;
            this.btn0.Appearance.Options.UseForeColor = true;
            this.btn0.Location = new Point(530, 63);
            this.btn0.Margin = new Padding(6);
            this.btn0.Name = "btn0";
            this.btn0.Size = new Size(45, 45);
            this.btn0.TabIndex = 15;
            this.btn0.Text = "0";
            this.btn0.Click += new EventHandler(this.btn0_Click);
            this.btnV.AllowFocus = false;
            this.btnV.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnV.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnV.Appearance.Options.UseFont = true;
            this.btnV.Appearance.Options.UseForeColor = true;
            this.btnV.Location = new Point(267, 234);
            this.btnV.Margin = new Padding(6);
            this.btnV.Name = "btnV";
            this.btnV.Size = new Size(45, 45);
            this.btnV.TabIndex = 16;
            this.btnV.Text = "V";
            this.btnV.Click += new EventHandler(this.btnV_Click);
            this.btnF.AllowFocus = false;
            this.btnF.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnF.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnF.Appearance.Options.UseFont = true;
            this.btnF.Appearance.Options.UseForeColor = true;
            this.btnF.Location = new Point(242, 177);
            this.btnF.Margin = new Padding(6);
            this.btnF.Name = "btnF";
            this.btnF.Size = new Size(45, 45);
            this.btnF.TabIndex = 17;
            this.btnF.Text = "F";
            this.btnF.Click += new EventHandler(this.btnF_Click);
            this.btnR.AllowFocus = false;
            this.btnR.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnR.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnR.Appearance.Options.UseFont = true;
            this.btnR.Appearance.Options.UseForeColor = true;
            this.btnR.Location = new Point(210, 120);
            this.btnR.Margin = new Padding(6);
            this.btnR.Name = "btnR";
            this.btnR.Size = new Size(45, 45);
            this.btnR.TabIndex = 18;
            this.btnR.Text = "R";
            this.btnR.Click += new EventHandler(this.btnR_Click);
            this.btn4.AllowFocus = false;
            this.btn4.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn4.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn4.Appearance.Options.UseFont = true;
            this.btn4.Appearance.Options.UseForeColor = true;
            this.btn4.Location = new Point(185, 63);
            this.btn4.Margin = new Padding(6);
            this.btn4.Name = "btn4";
            this.btn4.Size = new Size(45, 45);
            this.btn4.TabIndex = 19;
            this.btn4.Text = "4";
            this.btn4.Click += new EventHandler(this.btn4_Click);
            this.btnM.AllowFocus = false;
            this.btnM.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnM.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnM.Appearance.Options.UseFont = true;
            this.btnM.Appearance.Options.UseForeColor = true;
            this.btnM.Location = new Point(439, 234);
            this.btnM.Margin = new Padding(6);
            this.btnM.Name = "btnM";
            this.btnM.Size = new Size(45, 45);
            this.btnM.TabIndex = 20;
            this.btnM.Text = "M";
            this.btnM.Click += new EventHandler(this.btnM_Click);
            this.btnJ.AllowFocus = false;
            this.btnJ.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnJ.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnJ.Appearance.Options.UseFont = true;
            this.btnJ.Appearance.Options.UseForeColor = true;
            this.btnJ.Location = new Point(416, 177);
            this.btnJ.Margin = new Padding(6);
            this.btnJ.Name = "btnJ";
            this.btnJ.Size = new Size(45, 45);
            this.btnJ.TabIndex = 21;
            this.btnJ.Text = "J";
            this.btnJ.Click += new EventHandler(this.btnJ_Click);
            this.btnU.AllowFocus = false;
            this.btnU.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnU.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnU.Appearance.Options.UseFont = true;
            this.btnU.Appearance.Options.UseForeColor = true;
            this.btnU.Location = new Point(382, 120);
            this.btnU.Margin = new Padding(6);
            this.btnU.Name = "btnU";
            this.btnU.Size = new Size(45, 45);
            this.btnU.TabIndex = 22;
            this.btnU.Text = "U";
            this.btnU.Click += new EventHandler(this.btnU_Click);
            this.btn7.AllowFocus = false;
            this.btn7.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn7.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn7.Appearance.Options.UseFont = true;
            this.btn7.Appearance.Options.UseForeColor = true;
            this.btn7.Location = new Point(356, 63);
            this.btn7.Margin = new Padding(6);
            this.btn7.Name = "btn7";
            this.btn7.Size = new Size(45, 45);
            this.btn7.TabIndex = 23;
            this.btn7.Text = "7";
            this.btn7.Click += new EventHandler(this.btn7_Click);
            this.btnZ.AllowFocus = false;
            this.btnZ.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnZ.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnZ.Appearance.Options.UseFont = true;
            this.btnZ.Appearance.Options.UseForeColor = true;
            this.btnZ.Location = new Point(96, 234);
            this.btnZ.Margin = new Padding(6);
            this.btnZ.Name = "btnZ";
            this.btnZ.Size = new Size(45, 45);
            this.btnZ.TabIndex = 24;
            this.btnZ.Text = "Z";
            this.btnZ.Click += new EventHandler(this.btnZ_Click);
            this.btnA.AllowFocus = false;
            this.btnA.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnA.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnA.Appearance.Options.UseFont = true;
            this.btnA.Appearance.Options.UseForeColor = true;
            this.btnA.Location = new Point(71, 177);
            this.btnA.Margin = new Padding(6);
            this.btnA.Name = "btnA";
            this.btnA.Size = new Size(45, 45);
            this.btnA.TabIndex = 25;
            this.btnA.Text = "A";
            this.btnA.Click += new EventHandler(this.btnA_Click);
            this.btnQ.AllowFocus = false;
            this.btnQ.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btnQ.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnQ.Appearance.Options.UseFont = true;
            this.btnQ.Appearance.Options.UseForeColor = true;
            this.btnQ.Location = new Point(39, 120);
            this.btnQ.Margin = new Padding(6);
            this.btnQ.Name = "btnQ";
            this.btnQ.Size = new Size(45, 45);
            this.btnQ.TabIndex = 26;
            this.btnQ.Text = "Q";
            this.btnQ.Click += new EventHandler(this.btnQ_Click);
            this.btn1.AllowFocus = false;
            this.btn1.Appearance.Font = new Font("Calibri", 30F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.btn1.Appearance.ForeColor = Color.FromArgb(64, 64, 64);
            this.btn1.Appearance.Options.UseFont = true;
            this.btn1.Appearance.Options.UseForeColor = true;
            this.btn1.Location = new Point(14, 63);
            this.btn1.Margin = new Padding(6);
            this.btn1.Name = "btn1";
            this.btn1.Size = new Size(45, 45);
            this.btn1.TabIndex = 40;
            this.btn1.Text = "1";
            this.btn1.Click += new EventHandler(this.btn1_Click);
            this.txtMetin.BackColor = Color.Gold;
            this.txtMetin.Dock = DockStyle.Top;
            this.txtMetin.Font = new Font("Calibri", 26.25F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.txtMetin.Location = new Point(0, 0);
            this.txtMetin.Name = "txtMetin";
            this.txtMetin.Size = new Size(787, 50);
            this.txtMetin.TabIndex = 5;
            this.txtMetin.TextChanged += new EventHandler(this.txtMetin_TextChanged);
            this.AutoScaleDimensions = new SizeF(8F, 19F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(787, 339);
            this.Controls.Add(this.btnVazgec);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnSil);
            this.Controls.Add(this.btnN);
            this.Controls.Add(this.btnH);
            this.Controls.Add(this.btnY);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btnC2);
            this.Controls.Add(this.btnL);
            this.Controls.Add(this.btnO);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btnBosluk);
            this.Controls.Add(this.btnC);
            this.Controls.Add(this.btnD);
            this.Controls.Add(this.btnE);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btnVirgul);
            this.Controls.Add(this.btnU2);
            this.Controls.Add(this.btnI2);
            this.Controls.Add(this.btnYumusak);
            this.Controls.Add(this.btnTire);
            this.Controls.Add(this.btnB);
            this.Controls.Add(this.btnG);
            this.Controls.Add(this.btnT);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btnO2);
            this.Controls.Add(this.btnK);
            this.Controls.Add(this.btnI);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btnX);
            this.Controls.Add(this.btnS);
            this.Controls.Add(this.btnW);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btnNokta);
            this.Controls.Add(this.btnS2);
            this.Controls.Add(this.btnP);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btnV);
            this.Controls.Add(this.btnF);
            this.Controls.Add(this.btnR);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btnM);
            this.Controls.Add(this.btnJ);
            this.Controls.Add(this.btnU);
            this.Controls.Add(this.btn7);
            this.Controls.Add(this.btnZ);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.btnQ);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.txtMetin);
            this.Font = new Font("Calibri", 12F, FontStyle.Regular, GraphicsUnit.Point, 162);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(4);
            this.Name = "frmKlavye";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Klavye";
            this.TopMost = true;
            this.Load += new EventHandler(this.frmKlavye_Load);
            this.Shown += new EventHandler(this.frmKlavye_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The mode chosen by the constructor. It decides the setup in Load, the live target in
        /// TextChanged, and the actions of OK, Sil and cancel.
        /// </summary>
        private Klavye tip;

        /// <summary>
        /// Set only by the frFis constructor and passed through to frmSatis in the Ikram and
        /// Notulet modes.
        /// </summary>
        private Lib.frFis fd;

        /// <summary>
        /// A text box owned by the calling form. The keyboard never edits it; it only hands it back
        /// to that form's notify methods.
        /// </summary>
        private TextBox txt;

        private SimpleButton btnVazgec;

        private SimpleButton btnOK;

        private SimpleButton btnSil;

        private SimpleButton btnN;

        private SimpleButton btnH;

        private SimpleButton btnY;

        private SimpleButton btn6;

        private SimpleButton btnC2;

        private SimpleButton btnL;

        private SimpleButton btnO;

        private SimpleButton btn9;

        private SimpleButton btnBosluk;

        private SimpleButton btnC;

        private SimpleButton btnD;

        private SimpleButton btnE;

        private SimpleButton btn3;

        private SimpleButton btnVirgul;

        private SimpleButton btnU2;

        private SimpleButton btnI2;

        private SimpleButton btnYumusak;

        private SimpleButton btnTire;

        private SimpleButton btnB;

        private SimpleButton btnG;

        private SimpleButton btnT;

        private SimpleButton btn5;

        private SimpleButton btnO2;

        private SimpleButton btnK;

        private SimpleButton btnI;

        private SimpleButton btn8;

        private SimpleButton btnX;

        private SimpleButton btnS;

        private SimpleButton btnW;

        private SimpleButton btn2;

        private SimpleButton btnNokta;

        private SimpleButton btnS2;

        private SimpleButton btnP;

        private SimpleButton btn0;

        private SimpleButton btnV;

        private SimpleButton btnF;

        private SimpleButton btnR;

        private SimpleButton btn4;

        private SimpleButton btnM;

        private SimpleButton btnJ;

        private SimpleButton btnU;

        private SimpleButton btn7;

        private SimpleButton btnZ;

        private SimpleButton btnA;

        private SimpleButton btnQ;

        private SimpleButton btn1;

        private TextBox txtMetin;

        /// <summary>
        /// While true, txtMetin_TextChanged returns without forwarding. Load sets it just around
        /// its own prefill in the PaketOrder and HighPrecision modes and clears it afterwards.
        /// </summary>
        private bool elleme = false;

        /// <summary>
        /// Passed along with every CariAra search; it defaults to false unless the bool constructor
        /// is used.
        /// </summary>
        private bool bakiyeli = false;

        /// <summary>
        /// The initial text shown in the box. An empty or null value leaves the box empty.
        /// </summary>
        private string gelen = "";

        private IContainer components = null;
    }
}
