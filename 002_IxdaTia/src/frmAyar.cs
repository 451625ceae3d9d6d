/*
 * Runs a settings form that hides itself in the tray and hosts several background jobs working on
 * a local SQL Server database and a central one. Settings are saved through Reg. AyarCek reads
 * them back into the controls and the timer intervals, then TimerKontrol starts or stops the
 * timers; each settings handler calls AyarCek again unless _ayarDokunma shows a reload is already
 * running. Five System.Timers timers tick on thread-pool threads: tablet print passes,
 * local-to-central transfer, caller-ID polling, report upload through a BackgroundWorker, and a
 * rebuild of the frCariEkstre and frCariFaturaliEkstre tables during hour 00. Plain bool flags let
 * a tick skip work already in progress, and the manual buttons set all of them while they run.
 * Records move between the two databases by matching code fields (Kod, UrunKodu, MasrafTipi),
 * never by Id.
 */
using Lib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Timers;

namespace IxdaTia
{
    /// <summary>
    /// The form is both the settings screen and the host of the background jobs; because it starts
    /// minimized and hidden, most of its work runs from timer ticks rather than from user input.
    /// </summary>
    public class frmAyar : Form
    {
        private CheckBox chbMutfakFis;
        private NumericUpDown nmTabletMutfakFis;
        private Label label1;
        /// <summary>
        /// Hidden and disabled in the designer, so its state comes only from the
        /// MerkezAnaBilgisayar registry key; when it is checked, TimerKontrol leaves the transfer
        /// timer alone, and SubeAktar and the manual central tools do nothing.
        /// </summary>
        private CheckBox chbMerkezAnaBilgisayar;
        /// <summary>
        /// The code that identifies this branch in both databases; the transfer and the manual
        /// tools look up a cari whose Kod equals this exact text on each side, and double-clicking
        /// the box unlocks the report interval controls.
        /// </summary>
        private TextBox txtSubeKodu;
        private Label label2;
        private Label label3;
        private TextBox txtMerkezSunucu;
        private Label label4;
        private TextBox txtMerkezSqlKullanici;
        private TextBox txtMerkezSqlSifre;
        private Label label5;
        private TextBox txtMerkezSqlData;
        private Label label6;
        /// <summary>
        /// Read-only; AyarCek fills it with the database name of the local connection returned by
        /// db.con().
        /// </summary>
        private TextBox txtSubeSqlData;
        private Button btnMerkezSqlTest;
        private Button btnSubeSqlTest;
        private Button btnSubeKarsilikTest;
        private Label label7;
        private NumericUpDown nmSubeAktarim;
        private CheckBox chbSubeAktarim;
        private CheckBox chbSesCikar;
        /// <summary>
        /// Its state is set from the CallerIdServis key in AyarCek, and while checked it enables
        /// tmrCallerId and makes AyarCek call CidStart.
        /// </summary>
        private CheckBox chbcid;
        private Label label8;
        private NumericUpDown nmCallerId;
        /// <summary>
        /// When checked, AktarBakem gives a code to local Tip 2 cari records whose Kod is empty.
        /// </summary>
        private CheckBox chbKodsuzPerakendelereKodVer;
        private Button btnSatislariMerkezleKarsilastir;
        private Button btnFiyatlariMerkezdenAl;
        /// <summary>
        /// Seconds between report uploads; the designer limits it to 1 to 10000, presets 1800 and
        /// keeps it disabled until txtSubeKodu is double-clicked.
        /// </summary>
        private NumericUpDown nmRaporAktarim;
        private Label label9;
        private CheckBox chbRaporAktarim;
        private Button btnRaporGonder;
        private CheckBox chbEkstre;
        private Button btnEkstreCek;
        private CheckBox chbFaturaliEkstre;
        private Button btnFaturaliEkstreCek;
        private Button btnKodlariMerkezeBildir;
        private Button btnSubeAktar;
        private Button btnBulutYedekle;
        /// <summary>
        /// Runs MobilGonder off the UI thread for timer-driven uploads; its IsBusy state stops a
        /// second upload from starting while one is still running.
        /// </summary>
        private BackgroundWorker bwRaporAktar;
        /// <summary>
        /// Shows "v." followed by the LocalVer registry value.
        /// </summary>
        private Label lblV;

        /// <summary>
        /// Polls the native library for caller-ID data; the returned pointer goes through
        /// ConstCharPtrMarshaler, so the runtime copies the ANSI text and leaves the native buffer
        /// to the library.
        /// </summary>
        [DllImport("cid.dll")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "IxdaTia.frmAyar+ConstCharPtrMarshaler")]
        public static extern string CidData();

        /// <summary>
        /// Called from AyarCek on each settings reload while the caller-ID checkbox is on, which
        /// can mean many calls over a session as settings change.
        /// </summary>
        [DllImport("cid.dll")]
        public static extern string CidStart();

        /// <summary>
        /// Custom marshaler that turns a char pointer returned by native code into a managed string
        /// and never frees it; the default marshaling for a string return value would release the
        /// pointer with CoTaskMemFree, which suits only buffers the caller owns.
        /// </summary>
        public class ConstCharPtrMarshaler : ICustomMarshaler
        {
            /// <summary>
            /// Copies bytes up to the first null byte as ANSI text; a null pointer yields null, a
            /// case CagriSor checks for.
            /// </summary>
            public object MarshalNativeToManaged(IntPtr pNativeData)
            {
                return Marshal.PtrToStringAnsi(pNativeData);
            }

            /// <summary>
            /// Only return values use this marshaler, so the managed-to-native direction simply
            /// produces a null pointer.
            /// </summary>
            public IntPtr MarshalManagedToNative(object ManagedObj)
            {
                return IntPtr.Zero;
            }

            /// <summary>
            /// Leaves the returned buffer untouched, so the native library keeps ownership of that
            /// memory.
            /// </summary>
            public void CleanUpNativeData(IntPtr pNativeData)
            {
            }

            public void CleanUpManagedData(object ManagedObj)
            {
            }

            /// <summary>
            /// Reports the size of a pointer, which is the native form of the marshaled value.
            /// </summary>
            public int GetNativeDataSize()
            {
                return IntPtr.Size;
            }

            /// <summary>
            /// The runtime finds this static factory through the MarshalType string and calls it to
            /// get the marshaler; the cookie is ignored and one shared instance serves every call.
            /// </summary>
            public static ICustomMarshaler GetInstance(string cookie)
            {
                return instance;
            }

            private static readonly ConstCharPtrMarshaler instance = new ConstCharPtrMarshaler();
        }

        /// <summary>
        /// Tray icon shown while the form is hidden; IconAyarla replaces this first instance in the
        /// constructor, and the balloon, resize and double-click code all work on the replacement.
        /// </summary>
        private System.Windows.Forms.NotifyIcon notifyicon = new System.Windows.Forms.NotifyIcon();

        /// <summary>
        /// Source of local database connections; the code calls db.con() again at each use, and the
        /// backup button calls db.con(8).
        /// </summary>
        dbHelper db = new dbHelper();

        // TabletMutfakYaz
        private System.Timers.Timer tmrMutfakFis = new System.Timers.Timer();
        
        /// <summary>
        /// Transfer timer; TimerKontrol changes it only when the central-computer box is clear. Its
        /// Elapsed handler, like those of the other four timers, is attached in frmAyar_Load with
        /// AutoReset on, so it keeps firing until stopped.
        /// </summary>
        private System.Timers.Timer tmrSubeAktarim = new System.Timers.Timer();
        /// <summary>
        /// Caller-ID polling timer; AyarCek sets its interval to nmCallerId seconds times 1000.
        /// </summary>
        private System.Timers.Timer tmrCallerId = new System.Timers.Timer();
        /// <summary>
        /// Report upload timer; TimerKontrol enables it with no checkbox test, so uploads run
        /// whatever chbRaporAktarim shows.
        /// </summary>
        private System.Timers.Timer tmrMobil = new System.Timers.Timer();
        /// <summary>
        /// Statement rebuild timer; AyarCek fixes its interval at 1500 seconds, and its handler
        /// acts only during hour 00.
        /// </summary>
        private System.Timers.Timer tmrEkstre = new System.Timers.Timer();

        /// <summary>
        /// True while AyarCek writes into the controls. Each settings handler checks it, so the
        /// CheckedChanged and ValueChanged events raised by those writes save their value without
        /// starting a nested reload; the manual tools also set it to hold reloads off while they
        /// run.
        /// </summary>
        private bool _ayarDokunma = false;
        /// <summary>
        /// Busy flags for the transfer, tablet printing, caller-ID, upload and statement jobs: each
        /// is true while its job runs, and a tick that finds its flag set skips its work. They are
        /// plain fields rather than locks, and the manual tools set the first five at once to pause
        /// the timer jobs.
        /// </summary>
        private bool _subeAktarma = false;
        private bool _mutfakDokunma = false;
        private bool _callerBekle = false;
        private bool _mobilBekle = false;
        private bool _ekstreBekle = false;

        /// <summary>
        /// The last raw caller-ID line that contained a comma, kept so the error logs in CagriSor
        /// and MobilGonder can include it.
        /// </summary>
        private string sonTemp = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Cross-thread checks are switched off because the timer handlers read checkbox and text
        /// box state from thread-pool threads. The BackgroundWorker options can only be set after
        /// InitializeComponent, because that is where bwRaporAktar is created.
        /// </summary>
        public frmAyar()
        {
            CheckForIllegalCrossThreadCalls = false; DoubleBuffered = true;

            InitializeComponent(); IconAyarla();

            bwRaporAktar.WorkerReportsProgress = true;
            bwRaporAktar.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Builds the tray icon from img\faviconSari.ico under the startup folder; a missing or
        /// unreadable file is logged to the text log and the method returns false.
        /// </summary>
        private bool IconAyarla()
        {
            try
            {
                notifyicon = new NotifyIcon();
                notifyicon.Text = "LorbeVik Konsol";
                notifyicon.Visible = true;
                notifyicon.Icon = new Icon(Application.StartupPath + @"\img\faviconSari.ico");
                return true;
            }
            catch (Exception hata)
            {
                Log.YazTxt(hata.Message.ToString()); return false;
            }
        }

        /// <summary>
        /// Saves the checkbox and, unless a reload is already running, reloads every setting so
        /// TimerKontrol applies the new state at once; the other settings handlers below follow the
        /// same save-then-reload pattern.
        /// </summary>
        private void chbMutfakFis_CheckedChanged(object sender, EventArgs e)
        {
            Reg.KaydetAyar("TabletMutfakFisServis", chbMutfakFis.Checked);
            if (!_ayarDokunma) AyarCek();
        }

        /// <summary>
        /// Applies the checkbox states to the timers. The tablet printing, statement and caller-ID
        /// timers follow their checkboxes, the report timer is always on, and the transfer timer
        /// follows chbSubeAktarim only when the central-computer box is clear. AyarCek sets all
        /// intervals before calling this, so timers start with their loaded values.
        /// </summary>
        private bool TimerKontrol()
        {
            try
            {
                // MUTFAK FIS
                tmrMutfakFis.Enabled = chbMutfakFis.Checked;
                if (chbMutfakFis.Checked)
                {
                    tmrMutfakFis.Start();
                }
                else
                {
                    tmrMutfakFis.Stop();
                }

                // EKSTRE
                tmrEkstre.Enabled = chbEkstre.Checked;
                if (chbEkstre.Checked)
                {
                    tmrEkstre.Start();
                }
                else
                {
                    tmrEkstre.Stop();
                }

                // Gelen Arama
                tmrCallerId.Enabled = chbcid.Checked;
                if (chbcid.Checked)
                {
                    tmrCallerId.Start();
                }
                else
                {
                    tmrCallerId.Stop();
                }


                // Enabled with no checkbox test, so report uploads run whenever settings have been
                // loaded.
                tmrMobil.Enabled = true;
                //Şubeyiz
                if (chbMerkezAnaBilgisayar.Checked == false)
                {
                    tmrSubeAktarim.Enabled = chbSubeAktarim.Checked;
                    if (chbSubeAktarim.Checked)
                    {
                        tmrSubeAktarim.Start();
                    }
                    else
                    {
                        tmrSubeAktarim.Stop();
                    }
                }
                return true;
            }
            catch (Exception hata)
            {
                Log.YazTxt(hata.Message.ToString()); return false;
            }
        }

        /// <summary>
        /// Reloads every setting from the registry into the controls and timer intervals, then
        /// applies them through TimerKontrol and calls CidStart when caller ID is on. _ayarDokunma
        /// stays true the whole time, so the change events fired by these control writes do not
        /// re-enter, and both the success path and the error path clear it.
        /// </summary>
        private bool AyarCek()
        {
            try
            {
                _ayarDokunma = true;
                // int.TryParse writes 0 to its out value on failure, so the initializer 3 never
                // survives a missing or bad key; the > 0 test then leaves the control and interval
                // as they were. A stored 5 sets nmCallerId to 5 and the interval to 5000 ms. A
                // stored value above 10000 makes NumericUpDown throw, which ends the reload in the
                // catch.
                int callerme = 3; bool callerm = int.TryParse(Reg.Oku("CallerIdDelay"), out callerme); if (callerme > 0) { nmCallerId.Value = callerme; if (tmrCallerId != null) { tmrCallerId.Interval = 1000 * (int)nmCallerId.Value; } }
                // The tablet printing interval has a floor of 7 seconds: a stored 3 shows 3 in the
                // control but sets 7000 ms, while a stored 12 sets 12000 ms.
                int tabletsinyalme = 3; bool tabletsinyalm = int.TryParse(Reg.Oku("TabletMutfakFisDelay"), out tabletsinyalme); if (tabletsinyalme > 0) { nmTabletMutfakFis.Value = tabletsinyalme; if (tmrMutfakFis != null) { var sure = (int)nmTabletMutfakFis.Value; if (sure < 7) sure = 7; tmrMutfakFis.Interval = 1000 * sure; } }

                // Same pattern for the transfer interval: a stored 60 gives 60000 ms, and a
                // missing key keeps the previous interval.
                int subesinyalme = 3; bool subesinyalm = int.TryParse(Reg.Oku("SubeAktarimDelay"), out subesinyalme); if (subesinyalme > 0) { nmSubeAktarim.Value = subesinyalme; if (tmrSubeAktarim != null) { tmrSubeAktarim.Interval = 1000 * (int)nmSubeAktarim.Value; } }

                // A missing or unparsable key gives 0, which is replaced by 1800, an upload
                // interval of 1800000 ms or 30 minutes. Unlike the lines above, a negative stored
                // value is not filtered out; it falls below the control's minimum of 1, the
                // control throws, and the reload ends in the catch.
                int raporsinyal = 1800; bool raporsinyalm = int.TryParse(Reg.Oku("RaporAktarimDelay"), out raporsinyal);
                if(raporsinyal == 0) raporsinyal = 1800;
                nmRaporAktarim.Value = raporsinyal; if (tmrMobil != null) { tmrMobil.Interval = 1000 * (int)nmRaporAktarim.Value; }
                // The statement interval is fixed rather than read from the registry: 1500
                // seconds, so 1500000 ms or 25 minutes.
                int ekstresinyal = 1500;
                if(tmrEkstre != null)
                {
                    tmrEkstre.Interval = 1000 * ekstresinyal;
                }
                // Both values go straight into Lib.Ayar for SesCal; since TryParse gives 0 on
                // failure, a missing key sets a count of 0 or a gap of 0 seconds, not the
                // initializers 1 and 2.
                int qrUyariSayisi = 1; bool qrUyariSayisim = int.TryParse(Reg.Oku("QrUyariSayisi"), out qrUyariSayisi); Lib.Ayar.QrUyariSayisi = qrUyariSayisi;
                int qrUyariAralikSaniye = 2; bool qrUyariAralikSaniyem = int.TryParse(Reg.Oku("QrUyariAralikSaniye"), out qrUyariAralikSaniye); Lib.Ayar.QrUyariAralikSaniye = qrUyariAralikSaniye;

                // Setting Checked raises the CheckedChanged handlers, which save the same value
                // back; _ayarDokunma keeps them from starting another reload.
                chbMutfakFis.Checked = Reg.OkuAyar("TabletMutfakFisServis");

                chbcid.Checked = Reg.OkuAyar("CallerIdServis");

                chbKodsuzPerakendelereKodVer.Checked = Reg.OkuAyar("KodsuzPerakendelereKodVer");

                chbMerkezAnaBilgisayar.Checked = Reg.OkuAyar("MerkezAnaBilgisayar");
                chbSesCikar.Checked = Reg.OkuAyar("SesCikar");
                chbSubeAktarim.Checked = Reg.OkuAyar("SubeAktarim");
                chbEkstre.Checked = Reg.OkuAyar("EkstreServis");

                // Merkez Sql Ayarlari
                txtMerkezSqlData.Text = Reg.Oku("MerkezSqlData");
                txtMerkezSqlKullanici.Text = Reg.Oku("MerkezSqlKullanici");
                txtMerkezSqlSifre.Text = Reg.Oku("MerkezSqlParola");
                txtMerkezSunucu.Text = Reg.Oku("MerkezSqlSunucu");
                txtSubeKodu.Text = Reg.Oku("SubeKodu");
                // Shows the local database name; TimerKontrol and CidStart run only after every
                // control holds its registry value.
                txtSubeSqlData.Text = db.con().Database;
                lblV.Text = "v." + Reg.Oku("LocalVer");
                TimerKontrol();
                // CidStart runs on every reload while the box is checked, not only the first time.
                if (chbcid.Checked) { CidStart(); }
                _ayarDokunma = false;
                return true;
            }
            catch (Exception hata)
            {
                _ayarDokunma = false;
                Log.YazTxt(hata.Message.ToString()); return false;
            }
        }

        /// <summary>
        /// Shows a two-second balloon. The yazi text becomes the tray tooltip while the balloon
        /// body stays the fixed start message, and hata picks the error or info icon. NotifyIcon
        /// limits tooltip length, and a longer text throws and is logged here.
        /// </summary>
        private bool BalonCikar(string yazi, bool hata)
        {
            try
            {
                notifyicon.Visible = true;
                notifyicon.Text = yazi;
                notifyicon.BalloonTipTitle = "LorbeVik Konsol";
                notifyicon.BalloonTipText = "Konsol Başlatıldı!";
                notifyicon.BalloonTipIcon = hata == true ? ToolTipIcon.Error : ToolTipIcon.Info;
                notifyicon.ShowBalloonTip(2000);
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTxt(ex.Message.ToString()); return false;
            }
        }

        /// <summary>
        /// Startup sequence. For a database whose name starts with a fixed prefix, the statement
        /// boxes are forced on and report upload off. The form then hides to the tray, the five
        /// Elapsed handlers are attached with AutoReset, and AyarCek loads the settings and starts
        /// the enabled timers.
        /// </summary>
        private void frmAyar_Load(object sender, EventArgs e)
        {
            if (db.con().Database.StartsWith("ORNEKFIRMA2"))
            {
                // These assignments fire the checkbox handlers, which save to the registry and run
                // AyarCek before the Elapsed handlers below are attached; the closing AyarCek call
                // then reads the values just saved.
                chbEkstre.Checked = true;
                // chbFaturaliEkstre is wired to chbEkstre_CheckedChanged, so this change saves
                // chbEkstre's state under EkstreServis.
                chbFaturaliEkstre.Checked = true;
                chbRaporAktarim.Checked = false;
            }

            WindowState = FormWindowState.Minimized;
            this.Hide();
            notifyicon.Visible = true;
            notifyicon.Text = "Konsol Çalışıyor...";
            notifyicon.BalloonTipTitle = "LorbeVik Konsol";
            notifyicon.BalloonTipText = "Konsol Başlatıldı!";
            notifyicon.BalloonTipIcon = ToolTipIcon.Info;
            notifyicon.ShowBalloonTip(1000);

            // AutoReset keeps each timer repeating at the interval AyarCek gives it; without a
            // handler attached, an earlier tick would do nothing.
            tmrMutfakFis.AutoReset = true;
            tmrMutfakFis.Elapsed += new ElapsedEventHandler(tmrMutfakFis_Elapsed);

            tmrSubeAktarim.AutoReset = true;
            tmrSubeAktarim.Elapsed += new ElapsedEventHandler(tmrSubeAktarim_Elapsed);

            tmrCallerId.AutoReset = true;
            tmrCallerId.Elapsed += new ElapsedEventHandler(tmrCallerId_Elapsed);

            tmrMobil.AutoReset = true;
            tmrMobil.Elapsed += new ElapsedEventHandler(tmrMobil_Elapsed);

            tmrEkstre.AutoReset = true;
            tmrEkstre.Elapsed += new ElapsedEventHandler(tmrEkstre_Elapsed);

            // Loads the settings and starts the timers whose checkboxes are on.
            if (!_ayarDokunma) AyarCek();
        }

        /// <summary>
        /// Acts only while the local hour reads 00. With the fixed 25-minute interval that allows
        /// two or three ticks in that hour, and each tick that finds _ekstreBekle clear runs a full
        /// rebuild; ticks at 00:05 and 00:30, for example, both rebuild.
        /// </summary>
        private void tmrEkstre_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(DateTime.Now.ToString("HH") == "00")
            {
                if (!_ekstreBekle) 
                {
                    _ekstreBekle = true;
                    // Sets the same four Lib.Modul flags that the manual statement buttons set
                    // before a rebuild.
                    Lib.Modul.CekSenet = true;
                    Lib.Modul.Paket = true;
                    Lib.Modul.Sube = true;
                    Lib.Modul.Uretim = true;
                    // EkstreAktar runs before FaturaliEkstreAktar, and neither result is checked;
                    // each method catches its own exceptions, so _ekstreBekle is cleared either
                    // way.
                    EkstreAktar();
                    FaturaliEkstreAktar();
                    _ekstreBekle = false;
                }
            }
        }

        /// <summary>
        /// Rebuilds frCariFaturaliEkstre for each pair of an active Tip 7 cari and an active cari:
        /// it fetches fresh rows from Tarih.Ezel() until now, deletes the pair's old rows and
        /// inserts the new ones. One try covers the loop, so a failing pair stops all remaining
        /// pairs and is logged to the database and the text log. Work grows with both counts: 3
        /// such records and 200 active cari mean 600 fetch-delete-insert cycles.
        /// </summary>
        private bool FaturaliEkstreAktar()
        {
            try
            {
                // sadece şubeler de çalışsın
                
                var subeler = Lib.VT.ListCari(db.con()).Where(u => u.Tip == 7 && u.Aktif).ToList();

                foreach (var sube in  subeler)
                {
                    // The cari list is read again for each outer record, and the pair where both
                    // are the same record is not skipped here.
                    var cariler = Lib.VT.ListCari(db.con()).Where(u => u.Aktif).ToList();

                    foreach (var cari in cariler)
                    {
                        var ekstreler = Lib.Liste.CariFaturaliEkstre(db.con(), cari.Id, sube.Id);

                        // The new rows are fetched before the delete, so a failed fetch leaves the
                        // pair's previous rows in place.
                        var yeniEkstre = Lib.VT.CariFaturaliEkstre(db.con(), Lib.Tarih.Ezel(), System.DateTime.Now, cari.Id, sube.Id);

                        // The delete and the inserts are separate calls, so a failure during the
                        // inserts leaves the pair with only the rows written so far until the next
                        // run.
                        Lib.VT.Exec(db.con(), string.Format("delete from frCariFaturaliEkstre where SubeId = {0} and CariId = {1}", sube.Id, cari.Id));

                        foreach (var ekstre in yeniEkstre)
                        {
                            var ekle = new Lib.frCariFaturaliEkstre {
                                SubeId = sube.Id,
                                CariId = cari.Id,
                                Aciklama = ekstre.Aciklama,
                                Bakiye = ekstre.Bakiye,
                                Tarih = ekstre.Tarih,
                                SatisTutari = ekstre.SatisTutari,
                                AlisTutari = ekstre.AlisTutari,
                                Odeme = ekstre.Odeme,
                                Tahsilat = ekstre.Tahsilat
                            };

                            Lib.Ekle.CariFaturaliEkstre(db.con(), ekle);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                Lib.Log.YazTxt("FaturaliEkstreAktar " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same rebuild for frCariEkstre using VT.CariHareketTumu, with three differences:
        /// Lib.Ayar.Subem is set to each Tip 7 record before its cari are processed, that record's
        /// own cari entry is skipped, and nested try blocks log a failing record or cari and move
        /// on to the next.
        /// </summary>
        private bool EkstreAktar()
        {
            try
            {
                // sadece şubeler de çalışsın
                
                var subeler = Lib.VT.ListCari(db.con()).Where(u => u.Tip == 7 && u.Aktif).ToList();

                foreach (var sube in  subeler)
                {
                    // Changes the shared Lib.Ayar.Subem and leaves it pointing at the last record
                    // processed; SubeAktar and the manual tools set it again before they use it.
                    Lib.Ayar.Subem = sube;

                    try
                    {
                        // The cari list is read again for each outer record.
                        var cariler = Lib.VT.ListCari(db.con()).Where(u => u.Aktif).ToList();

                        foreach (var cari in cariler)
                        {
                            // The Tip 7 record also appears in the active cari list, so it is
                            // skipped to avoid pairing it with itself.
                            if (cari.Id == sube.Id) continue;

                            try
                            {
                                // As in FaturaliEkstreAktar, fetching before the delete keeps the
                                // old rows when the fetch throws; in this call cari.Id comes
                                // before the dates and the Tip 7 Id comes last.
                                var yeniEkstre = Lib.VT.CariHareketTumu(db.con(), cari.Id, Lib.Tarih.Ezel(), System.DateTime.Now, sube.Id);

                                Lib.VT.Exec(db.con(), string.Format("delete from frCariEkstre where SubeId = {0} and CariId = {1}", sube.Id, cari.Id));

                                foreach (var ekstre in yeniEkstre)
                                {
                                    var ekle = new Lib.frCariEkstre
                                    {
                                        SubeId = sube.Id,
                                        CariId = cari.Id,
                                        Aciklama = ekstre.Aciklama,
                                        Alacak = ekstre.Alacak,
                                        Borc = ekstre.Borc,
                                        Bakiye = ekstre.Bakiye,
                                        SeriNo = ekstre.SeriNo,
                                        SiraNo = ekstre.SiraNo,
                                        Tarih = ekstre.Tarih,
                                    };

                                    Lib.Ekle.CariEkstre(db.con(), ekle);
                                }

                            }
                            catch (Exception ex)
                            {
                                Lib.Log.YazTxt("EkstreAktar each2 " + ex.Message.ToString());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Lib.Log.YazTxt("EkstreAktar each " + ex.Message.ToString());
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.Yzdb(db.con(), ex, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                Lib.Log.YazTxt("EkstreAktar " + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Only the guard is checked here; SubeAktar sets and clears _subeAktarma itself.
        /// </summary>
        private void tmrSubeAktarim_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!_subeAktarma)
            {
                SubeAktar();
            }
        }

        /// <summary>
        /// _mobilBekle is true only for as long as RunWorkerAsync takes to return, because the
        /// upload itself runs on the worker; the check that actually prevents overlap is IsBusy,
        /// which skips a tick while an upload is in progress.
        /// </summary>
        private void tmrMobil_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!_mobilBekle)
            {
                _mobilBekle = true;

                if (!bwRaporAktar.IsBusy)
                {
                    bwRaporAktar.RunWorkerAsync();
                }
                _mobilBekle = false;
            }
        }

        /// <summary>
        /// Calls Lib.Apim.FirmaEkle up to three times, shows any text returned by RestCek.GorevSor,
        /// and, when the returned record has VeriAl set, builds a report with cari, cash, unsent
        /// logs, products, assets and one Z report per past day. It posts the report and, on
        /// success, flags the included logs as sent. The worker calls it for timer ticks, and the
        /// Rapor Gönder button calls it directly.
        /// </summary>
        private bool MobilGonder()
        {
            _mobilBekle = true;

            try
            {
                if (iTuner.NetworkStatus.IsAvailable)
                {
       
                }

                // The opening-time argument is Lib.Ayar.AcilisSaati when OzelAcilisSaatiKullan is
                // set, otherwise "00:00"; the local database name and Reg.sqlparola are sent with
                // it.
                var firmam = Lib.Apim.FirmaEkle(db.con().Database, Lib.Reg.sqlparola, Lib.Ayar.OzelAcilisSaatiKullan ? Lib.Ayar.AcilisSaati : "00:00");
                // A null result is retried twice with the same arguments, each failure logged, so
                // at most three calls are made before the method gives up with the log entry
                // further down.
                if (firmam == null) { Lib.Log.YazTxt("firmam1 null geldi"); firmam = Lib.Apim.FirmaEkle(db.con().Database, Lib.Reg.sqlparola, Lib.Ayar.OzelAcilisSaatiKullan ? Lib.Ayar.AcilisSaati : "00:00"); if (firmam == null) { Lib.Log.YazTxt("firmam2 null geldi"); firmam = Lib.Apim.FirmaEkle(db.con().Database, Lib.Reg.sqlparola, Lib.Ayar.OzelAcilisSaatiKullan ? Lib.Ayar.AcilisSaati : "00:00"); } }
                if (firmam != null)
                {
                    var gorevler = Lib.RestCek.GorevSor(this.db.con());

                    // An empty string means there is nothing to show.
                    if(gorevler != "")                    
                    {
                        Msj.UyariGoster(gorevler);
                    }

                    if (firmam.VeriAl)
                    {
                        // The window runs from today at midnight to Tarih.GunSonu of today; with a
                        // custom opening time, Genel.RaporZamanHesapla shifts both ends.
                        DateTime BlkBas = DateTime.Today;
                        DateTime BlkBit = Lib.Tarih.GunSonu(DateTime.Today);

                        // Acilis saati
                        if (Lib.Ayar.OzelAcilisSaatiKullan)
                        {
                            BlkBas = Lib.Genel.RaporZamanHesapla(BlkBas, false);
                            BlkBit = Lib.Genel.RaporZamanHesapla(BlkBit, true);
                        }

                        var raporgonder = new Lib.MobilRaporJsonModel()
                        {
                            Cariler = Lib.Liste.CariMobil(db.con()),
                            Kasa = Lib.Liste.KasaMobil(db.con(), Lib.Ayar.SubeId, firmam.Id, DateTime.Today),
                            Loglar = Lib.Liste.LogForGon(db.con()),
                            Urunler = Lib.Liste.UrunlerMobil(db.con()),
                            Varliklar = Lib.Liste.VarliklarMobil(db.con(), Lib.Ayar.SubeId, firmam.Id),
                            Z = new List<ZModel>(),
                            p = "lorbevik",
                            Tarih = DateTime.Now,
                            Firma = firmam
                        };

                        var zRaporlari = new List<Lib.ZModel>();

                        // One Z report per day, going backwards: with GecmisGunSayisi 3 the loop
                        // covers today, yesterday and the day before, moving both ends back one
                        // day on each pass. A value of 0 or less sends an empty Z list, and a null
                        // report is dropped while the window still moves back a day.
                        for (int i = 0; i < firmam.GecmisGunSayisi; i++)
                        {
                            Lib.Ayar.ZStokIslemleri = true;

                            var zRaporu = Lib.Z.ZCek(db.con(), BlkBas, BlkBit, Ayar.SubeId, false);

                            if (zRaporu != null)
                            {
                                // The window bounds go with each report as text in a fixed 24-hour
                                // format.
                                zRaporu.strBas = BlkBas.ToString("yyyy-MM-dd HH:mm:ss");
                                zRaporu.strBit = BlkBit.ToString("yyyy-MM-dd HH:mm:ss");

                                zRaporlari.Add(zRaporu);
                            }

                            BlkBas = BlkBas.AddDays(-1);
                            BlkBit = BlkBit.AddDays(-1);
                        }

                        raporgonder.Z = zRaporlari;

                        var raporgonderdi = Lib.Apim.RaporGonder(raporgonder);

                        // Success is judged only by the reply not starting with "Error : "; any
                        // other reply counts as delivered.
                        if (!raporgonderdi.StartsWith("Error : "))
                        {
                            var guncellenecekLoglar = "";

                            // Builds the Id list for the IN clause: Ids 5, 8 and 12 give
                            // "5,8,12,", then "5,8,12" once the trailing comma is cut. With no
                            // logs the string stays empty and no update runs, so no empty IN () is
                            // ever sent.
                            foreach (var item in raporgonder.Loglar)
                            {
                                guncellenecekLoglar = guncellenecekLoglar + item.Id + ",";
                            }

                            if (guncellenecekLoglar.EndsWith(","))
                                guncellenecekLoglar = guncellenecekLoglar.Substring(0, (guncellenecekLoglar.Length - 1));

                            if (guncellenecekLoglar != "")
                            {
                                // Only the logs that were part of this report are flagged, so logs
                                // written during the upload stay unsent for the next one.
                                Lib.VT.Exec(this.db.con(), string.Format("update frLog set Gon = 1 where Id in ({0})", guncellenecekLoglar));
                            }
                        }
                        else
                        {
                            Lib.Log.YazTxt("Apim raporgonder hata : " + raporgonderdi);
                        }
                    }
                } else
                {
                    Lib.Log.YazTxt("firmamSon null geldi");
                }

                _mobilBekle = false;
                return true;
            }
            catch (Exception hata)
            {
                // The database error log carries sonTemp, the last caller-ID line, as its extra
                // value.
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, sonTemp);
                _mobilBekle = false;
                return false;
            }
        }

        /// <summary>
        /// Skips the tick while an earlier poll is still running; CagriSor also sets and clears the
        /// flag itself.
        /// </summary>
        private void tmrCallerId_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!_callerBekle)
            {
                _callerBekle = true;
                CagriSor();
                _callerBekle = false;
            }
        }

        /// <summary>
        /// Polls the native library once. When it returns a line with at least four comma-separated
        /// fields, bul turns it into a frCallerLog and DB.EkleCallerLog stores it. Null, empty and
        /// comma-free results are dropped without any log entry.
        /// </summary>
        private bool CagriSor()
        {
            _callerBekle = true;
            try
            {
                string gelenS = "";
                gelenS = CidData();

                if (gelenS != null)
                {
                    if (gelenS != "")
                    {
                        if (gelenS.Contains(","))
                        {
                            // Stored before parsing, so the catch block and MobilGonder's error
                            // log can show the raw line.
                            sonTemp = gelenS;
                            string[] parcala = gelenS.Split(',');
                            // bul reads fields 2 and 3, so at least four parts are needed; a line
                            // such as "a,b,c" is ignored.
                            if (parcala.Count() > 3)
                            {
                                _callerBekle = true;

                                var send = bul(parcala);
                                if (send != null)
                                {
                                    // Only a positive result from EkleCallerLog is logged as a new
                                    // call.
                                    int sonuc = Lib.DB.EkleCallerLog(db.con(), send);
                                    if (sonuc > 0)
                                    {
                                        Lib.Log.YazTxt("Yeni Çağrı : " + send.Telefon);
                                    }
                                }

                            }
                        }
                    }
                }

                _callerBekle = false;
                return true;
            }
            catch (Exception hata)
            {
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name, sonTemp);
                Lib.Log.YazTxt("CallerId çekerken Son veri :  " + sonTemp + hata.Message.ToString());
                _callerBekle = false;
                return false;
            }
        }

        /// <summary>
        /// Builds a call record from field 2, used as the phone, and field 3, used as the time. The
        /// time is read at fixed positions: month 0-1, day 3-4, hour 6-7 and minute 9-10, with the
        /// characters at 2, 5 and 8 ignored; a value such as "03-15 14:27" gives 15 March of the
        /// current year at 14:27. A short string, a non-number or an impossible date throws, and
        /// the error is logged and null returned.
        /// </summary>
        private Lib.frCallerLog bul(string[] parcala)
        {
            try
            {
                string telefon = parcala[2]; //Arayanin flnNbr bilgisi
                string tarihS = parcala[3];
                string ay = tarihS.Substring(0, 2);
                string gun = tarihS.Substring(3, 2);
                string saat = tarihS.Substring(6, 2);
                string dk = tarihS.Substring(9, 2);
                // The year comes from today's date, so a call read just after New Year gets the
                // year of the moment it is read.
                DateTime tarih = new DateTime(DateTime.Today.Year, Convert.ToInt32(ay), Convert.ToInt32(gun), Convert.ToInt32(saat), Convert.ToInt32(dk), 0);

                return new frCallerLog
                {
                    Tarih = tarih,
                    Telefon = telefon
                };
            }
            catch (Exception hata)
            {
                Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return null;
            }
        }

        /// <summary>
        /// Entry point for the transfer, called by the timer or the Aktar button. It proceeds only
        /// when the central-computer box is clear, a branch code is set and subeKarsilikTest
        /// passes. It then builds a central connection from the text boxes and checks that every
        /// list it needs is non-null and non-empty before calling AktarBakem. Any unmet condition
        /// ends quietly with true; only an exception returns false.
        /// </summary>
        public bool SubeAktar()
        {
            try
            {
                _subeAktarma = true;

                if (!chbMerkezAnaBilgisayar.Checked)
                {
                    if (txtSubeKodu.Text != "")
                    {
                        if (subeKarsilikTest())
                        {
                            // Merkeze baglanti olustur
                            var merkezBgl = new SqlConnection("Data Source = " + txtMerkezSunucu.Text + "; User=" + txtMerkezSqlKullanici.Text + "; " +
                                                "Password=" + txtMerkezSqlSifre.Text + "; Database=" + txtMerkezSqlData.Text);

                            // Despite its name, this list is read from the local connection; it
                            // becomes AktarBakem's subeCariler parameter, while the list read from
                            // merkezBgl below becomes merkezCariler.
                            var merkezdekiCariler = Lib.VT.TSCari(db.con());
                            if (merkezdekiCariler != null)
                            {
                                if (merkezdekiCariler.Count > 0)
                                {
                                    var subemdekiUrunler = Lib.VT.TSUrun(db.con());
                                    if (subemdekiUrunler != null)
                                    {
                                        if (subemdekiUrunler.Count > 0)
                                        {
                                            var merkezdekiUrunler = Lib.VT.TSUrun(merkezBgl);
                                            if (merkezdekiUrunler != null)
                                            {
                                                if (merkezdekiUrunler.Count > 0)
                                                {
                                                    // Lib.Ayar.Subem becomes the local cari whose Kod
                                                    // equals the branch code; AktarBakem uses its Id to
                                                    // select local rows and its Kod to find the same
                                                    // record centrally.
                                                    Lib.Ayar.Subem = merkezdekiCariler.Where(u => u.Kod == txtSubeKodu.Text).FirstOrDefault();

                                                    if (Lib.Ayar.Subem != null)
                                                    {
                                                        // Merkez Baglanti Aktif
                                                        var merkezdekiSubeler = Lib.VT.TSCari(merkezBgl);

                                                        if (merkezdekiSubeler != null)
                                                        {
                                                            if (merkezdekiSubeler.Count > 0)
                                                            {
                                                                // The matching central cari; its Id replaces SubeId
                                                                // on every row sent.
                                                                var merkezdekiSubem = merkezdekiSubeler.Where(u => u.Kod == Lib.Ayar.Subem.Kod).FirstOrDefault();

                                                                if (merkezdekiSubem != null)
                                                                {
                                                                    var subemdekiCariler = Lib.VT.TSTumCari(db.con());
                                                                    var subemdekiUrunler2 = Lib.VT.TSTumUrun(db.con());

                                                                    // Argument order: merkezdekiCariler (local) fills
                                                                    // subeCariler, merkezdekiSubeler (central) fills
                                                                    // merkezCariler, subemdekiUrunler and
                                                                    // merkezdekiUrunler fill the two product lists, and
                                                                    // subemdekiCariler and subemdekiUrunler2 are the
                                                                    // full local lists passed as tumCari and tumUrun.
                                                                    AktarBakem(merkezBgl, merkezdekiSubem, merkezdekiCariler,
                                                                        merkezdekiSubeler, subemdekiUrunler, merkezdekiUrunler, subemdekiCariler, subemdekiUrunler2);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Cleared on the normal path and in the catch, so a failed run does not block
                // later ticks.
                _subeAktarma = false;
                return true;
            }
            catch (Exception hata)
            {
                Lib.Log.YazTxt("exc : " + hata.Message.ToString());
                _subeAktarma = false;
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Copies this branch's unsent local rows to the central database in a fixed order: sales,
        /// discounts, payments, cash and bank movements, codes for uncoded cari, production,
        /// incoming sales from the center, counts and invoices. Foreign keys are translated by
        /// matching Kod for cari, UrunKodu for products and MasrafTipi for expense types; some
        /// sections skip a row whose key has no match, others insert it with the key unchanged.
        /// After each successful insert the source row is flagged with TSGonUp. One try covers the
        /// whole method, so an exception stops every later section, while rows already flagged stay
        /// flagged.
        /// </summary>
        public bool AktarBakem(SqlConnection merkezBgl, Lib.frCari merkezdekiSubem, 
            List<Lib.frCari> subeCariler, List<Lib.frCari> merkezCariler, List<Lib.frUrun> subeUrunler, List<Lib.frUrun> merkezUrunler, 
            List<Lib.frCari> tumCari, List<Lib.frUrun> tumUrun)
        {
            try
            {
                // Satışlar

                var fisler = Lib.VT.TSFisler(db.con(), Lib.Ayar.Subem.Id);
                foreach (var item in fisler)
                {
                    // The local Id is saved before the row is changed, because item.Id is set to 0
                    // below and TSGonUp needs the original Id to flag the local row.
                    var eskiId = item.Id;

                    var subemdekiUrun = subeUrunler.Where(u => u.Id == item.UrunId).FirstOrDefault();
                    if(subemdekiUrun != null)
                    {
                        // A product without a code cannot be matched centrally, so its sales are
                        // not sent.
                        if(subemdekiUrun.UrunKodu != "")
                        {
                            var merkezdekiUrun = merkezUrunler.Where(u => u.UrunKodu == subemdekiUrun.UrunKodu).FirstOrDefault();
                            if(merkezdekiUrun != null)
                            {
                                // Writes the product's local MasaFiyat, TezgahFiyat and PaketFiyat
                                // as this branch's central price row, carrying over the Id of an
                                // existing central row when there is one. This happens before the
                                // cari check below, so the price is written even when the sale
                                // itself is not sent.
                                var merkezSubeFiyat = Lib.Bilgi.SubeFiyat(merkezBgl, merkezdekiUrun.Id, merkezdekiSubem.Id);
                                var subeFiyat = new Lib.frSubeFiyat {
                                    MasaFiyat = subemdekiUrun.MasaFiyat,
                                    TezgahFiyat = subemdekiUrun.TezgahFiyat,
                                    PaketFiyat = subemdekiUrun.PaketFiyat,
                                    SubeId = merkezdekiSubem.Id,
                                    UrunId = merkezdekiUrun.Id
                                };

                                if (merkezSubeFiyat != null) subeFiyat.Id = merkezSubeFiyat.Id;
                                var subeFiyatId = Lib.Ekle.SubeFiyat(merkezBgl, subeFiyat);

                                // The row is rewritten for the central side: Id 0, the central
                                // branch Id, the central product Id and Gon set to true.
                                item.Id = 0;
                                item.SubeId = merkezdekiSubem.Id;
                                item.UrunId = merkezdekiUrun.Id;
                                item.Gon = true;

                                // A sale with CariId 0 is sent without a cari lookup; any other
                                // CariId must map through a non-empty Kod to a central cari, or
                                // the sale is skipped.
                                if(item.CariId == 0)
                                {
                                    // eğer perakende satış ise
                                    var sonuc = Lib.DB.EkleFis(merkezBgl, item);

                                    if(sonuc > 0)
                                    {
                                        var guncelle = Lib.VT.TSGonUp(db.con(), "frFis", eskiId);
                                    }
                                } else
                                {
                                    var subemdekiCari = subeCariler.Where(u => u.Id == item.CariId).FirstOrDefault();
                                    if(subemdekiCari != null)
                                    {
                                        if(subemdekiCari.Kod != "") { 
                                            var merkezdekiCari = merkezCariler.Where(u => u.Kod == subemdekiCari.Kod).FirstOrDefault();
                                            if(merkezdekiCari != null)
                                            {
                                                item.CariId = merkezdekiCari.Id;
                                                var sonuc = Lib.DB.EkleFis(merkezBgl, item);
                                                if(sonuc > 0)
                                                {
                                                    var guncelle = Lib.VT.TSGonUp(db.con(), "frFis", eskiId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Discounts need no key translation beyond the branch Id, so every returned row is
                // sent.
                var fisIskontolarim = Lib.VT.TSFisIskontolar(db.con(), Lib.Ayar.Subem.Id);

                foreach (var item in fisIskontolarim)
                {
                    var eskiId = item.Id;
                    item.Id = 0;
                    item.SubeId = merkezdekiSubem.Id;
                    item.Gon = true;
                    var sonuc = Lib.DB.EkleFisIskonto(merkezBgl, item);

                    if (sonuc > 0)
                    {
                        var guncelle = Lib.VT.TSGonUp(db.con(), "frFisIskonto", eskiId);
                    }
                }

                var odemelerim = Lib.VT.TSOdeme(db.con(), Lib.Ayar.Subem.Id);

                foreach (var item in odemelerim)
                {
                    var eskiId = item.Id;
                    item.Id = 0;
                    item.SubeId = merkezdekiSubem.Id;
                    item.Gon = true;

                    // A payment type Id is translated by looking up its local Kod through
                    // OdemeTipiBilgi and finding a central cari with the same Kod; without a match
                    // the payment is skipped. Type 0 is sent unchanged.
                    if (item.OdemeTipiId > 0)
                    {
                        var otBilgi = Lib.VT.OdemeTipiBilgi(db.con(), item.OdemeTipiId);

                        if(otBilgi != null)
                        {
                            var otKod = merkezCariler.Where(u => u.Kod == otBilgi.Kod).FirstOrDefault();

                            if(otKod != null)
                            {
                                item.OdemeTipiId = otKod.Id;

                                var sonuc = Lib.DB.EkleOdeme(merkezBgl, item);
                                if (sonuc > 0) Lib.VT.TSGonUp(db.con(), "frOdeme", eskiId);
                            }
                        }
                    } else
                    {
                        var sonuc = Lib.DB.EkleOdeme(merkezBgl, item);
                        if (sonuc > 0) Lib.VT.TSGonUp(db.con(), "frOdeme", eskiId);
                    }
                }

                var kasaHareketlerim = Lib.VT.TSKasaHareket(db.con(), Lib.Ayar.Subem.Id);

                foreach (var item in kasaHareketlerim)
                {
                    var eskiId = item.Id;
                    item.Id = 0;
                    item.SubeId = merkezdekiSubem.Id;
                    item.Gon = true;

                    // For FisTipiId 1, KaynakId points at an expense type, matched by MasrafTipi
                    // text among active central types; such a row with KaynakId 0 is neither sent
                    // nor flagged. Every other type treats KaynakId as a cari.
                    if(item.FisTipiId == 1)
                    {
                        // masraf

                        if(item.KaynakId > 0)
                        {
                            var masraf = Lib.VT.MasrafTipiBilgi(db.con(), item.KaynakId);
                            if(masraf != null)
                            {
                                // The central expense type list is read again for each such row.
                                var mtList = Lib.VT.ListMasrafTipi(merkezBgl);

                                if(mtList != null)
                                {
                                    if(mtList.Count > 0)
                                    {
                                        var maList = mtList.Where(u => u.MasrafTipi == masraf.MasrafTipi && u.Aktif).FirstOrDefault();
                                        if (maList != null)
                                        {
                                            item.KaynakId = maList.Id;
                                            var sonuc = Lib.DB.EkleKasaHareket(merkezBgl, item);
                                            if (sonuc > 0) Lib.VT.TSGonUp(db.con(), "frKasaHareket", eskiId);
                                        }
                                    }
                                }
                                
                            }
                        }

                    } else
                    {
                        // KaynakId is translated by cari Kod, and a source with no match skips the
                        // row. OdemeTipiId is translated the same way when possible and is
                        // otherwise left unchanged before the insert. A row with KaynakId 0 is
                        // sent as it is.
                        if (item.KaynakId > 0)
                        {
                            var subemdekiCari = subeCariler.Where(u => u.Id == item.KaynakId).FirstOrDefault();

                            if (subemdekiCari != null)
                            {
                                var merkezdekiCari = merkezCariler.Where(u => u.Kod == subemdekiCari.Kod).FirstOrDefault();

                                if (merkezdekiCari != null)
                                {
                                    item.KaynakId = merkezdekiCari.Id;
                                    if (item.OdemeTipiId > 0)
                                    {
                                        var subemdekiOdemeTipi = subeCariler.Where(u => u.Id == item.OdemeTipiId).FirstOrDefault();
                                        if (subemdekiOdemeTipi != null)
                                        {
                                            var merkezdekiOdemeTipi = merkezCariler.Where(u => u.Kod == subemdekiOdemeTipi.Kod).FirstOrDefault();
                                            if (merkezdekiOdemeTipi != null)
                                            {
                                                item.OdemeTipiId = merkezdekiOdemeTipi.Id;
                                            }
                                        }
                                    }

                                    var sonuc = Lib.DB.EkleKasaHareket(merkezBgl, item);
                                    if (sonuc > 0) Lib.VT.TSGonUp(db.con(), "frKasaHareket", eskiId);
                                }
                            }
                        } else
                        {
                            var sonuc = Lib.DB.EkleKasaHareket(merkezBgl, item);
                            if (sonuc > 0) Lib.VT.TSGonUp(db.con(), "frKasaHareket", eskiId);
                        }
                    }
                }

                var bankaHareketlerim = Lib.VT.TSBankaHareket(db.con(), Lib.Ayar.Subem.Id);

                // For ordinary transfers both KaynakId and HedefId must map by cari Kod, or the
                // row is skipped. When Masraf is set, HedefId is an expense type matched by
                // MasrafTipi text and KaynakId is a cari.
                foreach (var item in bankaHareketlerim)
                {
                    var eskiId = item.Id;
                    item.Id = 0;
                    item.SubeId = merkezdekiSubem.Id;

                    if (item.Masraf == false)
                    {
                        var subemdekiKaynak = subeCariler.Where(u => u.Id == item.KaynakId).FirstOrDefault();

                        if (subemdekiKaynak != null)
                        {
                            var merkezdekiKaynak = merkezCariler.Where(u => u.Kod == subemdekiKaynak.Kod).FirstOrDefault();

                            if (merkezdekiKaynak != null)
                            {
                                var subemdekiHedef = subeCariler.Where(u => u.Id == item.HedefId).FirstOrDefault();
                                if (subemdekiHedef != null)
                                {
                                    var merkezdekiHedef = merkezCariler.Where(u => u.Kod == subemdekiHedef.Kod).FirstOrDefault();
                                    if (merkezdekiHedef != null)
                                    {
                                        item.KaynakId = merkezdekiKaynak.Id;
                                        item.HedefId = merkezdekiHedef.Id;
                                        var sonuc = Lib.DB.EkleBankaHareket(merkezBgl, item);
                                        if (sonuc > 0) Lib.VT.TSGonUp(db.con(), "frBankaHareket", eskiId);
                                    }
                                }
                            }
                        }
                    } else
                    {
                        var masraf = Lib.VT.MasrafTipiBilgi(db.con(), item.HedefId);
                        if(masraf != null)
                        {
                            var mtList = Lib.VT.ListMasrafTipi(merkezBgl);

                            if(mtList != null)
                            {
                                if(mtList.Count > 0)
                                {
                                    var maList = mtList.Where(u => u.MasrafTipi == masraf.MasrafTipi && u.Aktif).FirstOrDefault();
                                    if (maList != null)
                                    {
                                        var subemdekiKaynak = subeCariler.Where(u => u.Id == item.KaynakId).FirstOrDefault();

                                        if (subemdekiKaynak != null)
                                        {
                                            var merkezdekiKaynak = merkezCariler.Where(u => u.Kod == subemdekiKaynak.Kod).FirstOrDefault();

                                            if (merkezdekiKaynak != null)
                                            {
                                                item.KaynakId = merkezdekiKaynak.Id;
                                                item.HedefId = maList.Id;
                                                var sonuc = Lib.DB.EkleBankaHareket(merkezBgl, item);
                                                if (sonuc > 0) Lib.VT.TSGonUp(db.con(), "frBankaHareket", eskiId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Gives each local Tip 2 cari with an empty Kod the code "99" followed by the
                // branch code, so branch code "005" gives "99005"; every such cari gets the same
                // code. The cari lists used for matching earlier in this run were loaded before
                // this point, so the new codes only affect later runs.
                if (chbKodsuzPerakendelereKodVer.Checked)
                {
                    var kodsuzlar = tumCari.Where(u => u.Tip == 2).Where(u => u.Kod == "").ToList();

                    foreach (var kodsuz in kodsuzlar)
                    {
                        kodsuz.Kod = "99" + Lib.Ayar.Subem.Kod;
                        // The new code is saved to the local database, not the central one.
                        Lib.DB.EkleCari(db.con(), kodsuz);
                    }
                }

                // Üretimler
                var uretimlerim = Lib.VT.TSUretim(db.con(), Lib.Ayar.Subem.Id);

                // Production rows are matched by product code. A central row found by the query
                // below has its Miktar and Fire overwritten; otherwise the local row is inserted
                // as new with the central branch and product Ids.
                foreach (var item in uretimlerim)
                {
                    var eskiId = item.Id;
                    var urunBilgim = Lib.VT.UrunBilgi(db.con(), item.UrunId);

                    if(urunBilgim != null)
                    {

                        if (urunBilgim.UrunKodu != "")
                        {
                            var merkezdekiUrun = merkezUrunler.Where(u => u.UrunKodu == urunBilgim.UrunKodu).FirstOrDefault();

                            if (merkezdekiUrun != null)
                            {
                                var merkezdekiYazim = Lib.VT.TSUretim(merkezBgl, merkezdekiSubem.Id)
                                    .Where(u => u.UrunId == merkezdekiUrun.Id && u.Tarih >= item.Tarih && u.Tarih < item.Tarih).FirstOrDefault();

                                if(merkezdekiYazim != null)
                                {
                                    merkezdekiYazim.Miktar = item.Miktar;
                                    merkezdekiYazim.Fire = item.Fire;

                                    var sonuc = Lib.DB.EkleUretim(merkezBgl, merkezdekiYazim);
                                    if (sonuc > 0) {
                                        var guncelle = Lib.VT.TSGonUp(db.con(), "frUretim", eskiId);
                                    }
                                } else
                                {
                                    item.Id = 0;
                                    item.SubeId = merkezdekiSubem.Id;
                                    item.UrunId = merkezdekiUrun.Id;

                                    var sonuc = Lib.DB.EkleUretim(merkezBgl, item);
                                    if (sonuc > 0) {
                                        var guncelle = Lib.VT.TSGonUp(db.con(), "frUretim", eskiId);
                                    }
                                }
                            }
                        }
                    }
                }

                // Reverse direction: sales the central database holds for this branch are copied
                // into the local database, and subemCari is this branch's central cari.
                var subemCari = merkezCariler.Where(u => u.Kod == Lib.Ayar.Subem.Kod).FirstOrDefault();
                if(subemCari != null)
                {
                    var key = Lib.VT.TSGelenFisler(merkezBgl, subemCari.Id);
                    foreach (var item in key)
                    {
                        var eskiId = item.Id;

                        var merkezdekiUrun = merkezUrunler.Where(u => u.Id == item.UrunId).FirstOrDefault();
                        if (merkezdekiUrun != null)
                        {
                            if (merkezdekiUrun.UrunKodu != "")
                            {
                                var subemdekiUrun = subeUrunler.Where(u => u.UrunKodu == merkezdekiUrun.UrunKodu).FirstOrDefault();
                                if (subemdekiUrun != null)
                                {
                                    // item.SubeId names the central cari of the sending side; its
                                    // Kod maps it to a local cari.
                                    var cBilgi = merkezCariler.Where(u => u.Id == item.SubeId).FirstOrDefault();

                                    if (cBilgi != null)
                                    {
                                        if (cBilgi.Kod != "")
                                        {
                                            var subemdekiCari = subeCariler.Where(u => u.Kod == cBilgi.Kod).FirstOrDefault();

                                            if (subemdekiCari != null)
                                            {
                                                // In the local copy CariId becomes this branch's
                                                // local cari, SubeId the sender's local cari, and
                                                // Seri and Sira are cleared; after a successful
                                                // local insert the central row is flagged through
                                                // merkezBgl.
                                                item.Id = 0;
                                                item.CariId = Lib.Ayar.Subem.Id;
                                                item.UrunId = subemdekiUrun.Id;
                                                item.SubeId = subemdekiCari.Id;
                                                item.Gon = true;
                                                item.Seri = "";
                                                item.Sira = "";

                                                var sonuc = Lib.DB.EkleFis(db.con(), item);

                                                if (sonuc > 0)
                                                {
                                                    var guncelle = Lib.VT.TSGonUp(merkezBgl, "frFis", eskiId);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //Sayimlar
                var sayimlarim = Lib.VT.TSSayimlar(db.con(), Lib.Ayar.Subem.Id);

                // Counts are always inserted: the product Id is translated when its code has a
                // central match and otherwise keeps its local value.
                foreach (var item in sayimlarim)
                {
                    var eskiId = item.Id;
                    item.Id = 0;
                    item.SubeId = merkezdekiSubem.Id;
                    item.Gon = true;

                    var subemdekiUrun = subeUrunler.Where(u => u.Id == item.UrunId).FirstOrDefault();
                    if (subemdekiUrun != null)
                    {
                        if (subemdekiUrun.UrunKodu != "")
                        {
                            var merkezdekiUrun = merkezUrunler.Where(u => u.UrunKodu == subemdekiUrun.UrunKodu).FirstOrDefault();
                            if (merkezdekiUrun != null)
                            {
                                item.UrunId = merkezdekiUrun.Id;
                            }
                        }
                    }

                    var sonuc = Lib.DB.EkleSayim(merkezBgl, item);

                    if (sonuc > 0)
                    {
                        var guncelle = Lib.VT.TSGonUp(db.con(), "frSayim", eskiId);
                    }
                }

                // Faturalar

                var faturalarim = Lib.VT.TSFaturalar(db.con(), Lib.Ayar.Subem.Id);
                // Invoices with a null or empty detail list are left unsent. The invoice cari is
                // translated when possible, each detail's UrunId is translated when its code has a
                // match and otherwise kept, and the invoice goes to EkleFaturaTS together with all
                // its details in one call.
                foreach (var item in faturalarim)
                {
                    var detaylar = Lib.VT.TSFaturaDetaylar(db.con(), item.Id);

                    if(detaylar != null)
                    {
                        if (detaylar.Count > 0)
                        {
                            var eskiId = item.Id;
                            item.Id = 0;
                            item.SubeId = merkezdekiSubem.Id;
                            item.Gon = true;

                            var subemdekiCari = subeCariler.Where(u => u.Id == item.CariId).FirstOrDefault();
                            if (subemdekiCari != null)
                            {
                                if (subemdekiCari.Kod != "")
                                {
                                    var merkezdekiCari = merkezCariler.Where(u => u.Kod == subemdekiCari.Kod).FirstOrDefault();
                                    if (merkezdekiCari != null)
                                    {
                                        item.CariId = merkezdekiCari.Id;
                                    }
                                }
                            }

                            foreach (var dty in detaylar)
                            {
                                var subemdekiUrun = subeUrunler.Where(u => u.Id == dty.UrunId).FirstOrDefault();
                                if (subemdekiUrun != null)
                                {
                                    if (subemdekiUrun.UrunKodu != "")
                                    {
                                        var merkezdekiUrun = merkezUrunler.Where(u => u.UrunKodu == subemdekiUrun.UrunKodu).FirstOrDefault();
                                        if (merkezdekiUrun != null)
                                        {
                                            dty.UrunId = merkezdekiUrun.Id;
                                        }
                                    } else { continue; }
                                }
                                else { continue; }
                            }

                            var sonuc = Lib.DB.EkleFaturaTS(merkezBgl, item, detaylar);

                            if (sonuc > 0)
                            {
                                var guncelle = Lib.VT.TSGonUp(db.con(), "frFatura", eskiId);
                            }
                        }
                    }
                }

                return true;
            }
            catch (Exception hata)
            {
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Minimizing hides the form to the tray and attaches the double-click handler that
        /// restores it; a failure is shown as a balloon and logged to the text log and the
        /// database.
        /// </summary>
        private void frmAyar_Resize(object sender, EventArgs e)
        {
            try
            {
                if (FormWindowState.Minimized == WindowState)
                {
                    this.Hide();
                    notifyicon.Visible = true;
                    notifyicon.Text = "DalvoLin Konsol";
                    notifyicon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.MyIcon_MouseDoubleClick);
                }
            }
            catch (Exception hata)
            {
                BalonCikar(hata.Message.ToString(), true);
                Lib.Log.YazTxt(hata.Message.ToString());

                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Restores the form and hides the tray icon until the next minimize shows it again.
        /// </summary>
        private void MyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            base.Show();
            this.WindowState = FormWindowState.Normal;
            notifyicon.Visible = false;
        }

        /// <summary>
        /// Skips the tick while a print pass is still running; TabletMutfakYaz sets and clears the
        /// flag itself.
        /// </summary>
        private void tmrMutfakFis_Elapsed(object sender, EventArgs e)
        {
            if (!_mutfakDokunma)
            {
                TabletMutfakYaz(db.con());
            }
        }

        /// <summary>
        /// Plays startup-folder\ses.wav. A count of 1 plays once; any other count loops that many
        /// times, sleeping QrUyariAralikSaniye seconds after each play and blocking the calling
        /// thread, so a count of 3 with a gap of 2 takes about 6 seconds. A count of 0 or less
        /// plays nothing.
        /// </summary>
        private static bool SesCal(string ses)
        {
            try
            {
                SoundPlayer deneme = new SoundPlayer();

                var appStartPath = Application.StartupPath;

                string sesYol = appStartPath + @"\" + ses + ".wav";

                deneme.SoundLocation = sesYol;
                if (Lib.Ayar.QrUyariSayisi == 1)
                {
                    deneme.Play();
                }
                else
                {
                    for (int i = 0; i < Lib.Ayar.QrUyariSayisi; i++)
                    {
                        deneme.Play();
                        if (Lib.Ayar.QrUyariAralikSaniye > 0)
                        {
                            Thread.Sleep(Lib.Ayar.QrUyariAralikSaniye * 1000);
                        }
                    }
                }
                return true;
            }
            catch (Exception hata)
            {
                Lib.Log.YazTxt(hata.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// Prints pending tablet rows in two passes. First, for each Fis number from
        /// TabletMutfakFisNolar, it prints the rows with Yazdir.Mutfak and marks each FisId as
        /// printed in frTabletMutfak; then it prints each entry from TabletAdisyonlar with
        /// Yazdir.Adisyon and marks its Id in frTabletAdisyon. Rows are marked after the print call
        /// without checking its result. An exception stops the pass, and the rows not yet marked
        /// come back on the next tick.
        /// </summary>
        public bool TabletMutfakYaz(SqlConnection con)
        {
            _mutfakDokunma = true;
            try
            {
                
                // The con parameter is used only for this first list; every later call uses
                // db.con().
                var fisNolar = Lib.VT.TabletMutfakFisNolar(con);

                foreach (var fisNo in fisNolar)
                {

                    string yenile = string.Format("select * from frTabletMutfak where Yazdirildi = 0 and Onaylandi = 1 and FisNo = {0}",
                    fisNo.ToString());

                    // This overload returns the rows for one Fis number; an empty result prints
                    // nothing.
                    var trllerMutfak = Lib.VT.TabletMutfakFisNolar(db.con(), fisNo);

                    if (trllerMutfak.Count > 0)
                    {
                        var otoMutfakBaski = Yazdir.Mutfak(trllerMutfak);

                        foreach (var item in trllerMutfak)
                        {
                            // Rows are marked by FisId, so all rows sharing that FisId are marked
                            // together.
                            Lib.VT.Exec(db.con(), string.Format("update frTabletMutfak set Yazdirildi = 1 where FisId = {0}", item.FisId));
                            Lib.Log.YazTxtKonsol(item.FisNo + "nolu " + item.FisId + "idli fis mutfak icin yazdirildi");
                        }

                    }
                }

                var tabletler = Lib.VT.TabletAdisyonlar(db.con());

                foreach (var item in tabletler)
                {
                    var trllerMutfak = Yazdir.Adisyon(item.FisNo, false);

                    Lib.VT.Exec(db.con(), string.Format("update frTabletAdisyon set Yazdirildi = 1 where Id = {0}", item.Id));
                    Lib.Log.YazTxtKonsol(item.FisNo + "nolu fis adisyon icin yazdirildi");
                }

                _mutfakDokunma = false;
                return true;
            }
            catch (Exception hata)
            {
                _mutfakDokunma = false;
                Lib.Log.Yzdb(db.con(), hata, MethodBase.GetCurrentMethod().DeclaringType.Name, MethodBase.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// Interval edits are saved as text and applied through AyarCek, which also enforces the
        /// 7-second floor.
        /// </summary>
        private void nmTabletMutfakFis_ValueChanged(object sender, EventArgs e)
        {
            Reg.Kaydet("TabletMutfakFisDelay", nmTabletMutfakFis.Value.ToString());
            if (!_ayarDokunma) AyarCek();
        }

        /// <summary>
        /// Reloading lets TimerKontrol start or leave the transfer timer according to the new state
        /// of the central-computer box.
        /// </summary>
        private void chbMerkezAnaBilgisayar_CheckedChanged(object sender, EventArgs e)
        {
            Reg.KaydetAyar("MerkezAnaBilgisayar", chbMerkezAnaBilgisayar.Checked);
            if (!_ayarDokunma) AyarCek();
        }

        private void chbSubeAktarim_CheckedChanged(object sender, EventArgs e)
        {
            Reg.KaydetAyar("SubeAktarim", chbSubeAktarim.Checked);
            if (!_ayarDokunma) AyarCek();
        }

        private void nmSubeAktarim_ValueChanged(object sender, EventArgs e)
        {
            Reg.Kaydet("SubeAktarimDelay", nmSubeAktarim.Value.ToString());
            if (!_ayarDokunma) AyarCek();
        }

        /// <summary>
        /// Shows the text returned by MerkezTest in a message box.
        /// </summary>
        private void btnMerkezSqlTest_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(MerkezTest());
        }

        /// <summary>
        /// Rejects the test if any of the four central fields is empty. It then opens a connection
        /// with server, user and password and, on success, saves the central fields and the branch
        /// code to the registry. A failed open returns a fixed failure text; any other error
        /// returns its message.
        /// </summary>
        private string MerkezTest()
        {
            try
            {
                if (txtMerkezSqlData.Text == "" || txtMerkezSqlSifre.Text == "" || txtMerkezSqlKullanici.Text == "" || txtMerkezSunucu.Text == "")
                {
                    return "Missing fields available" + Environment.NewLine + "Fill out the SQL Server selection and the server's SQL username and password!";
                }

                var con = new SqlConnection("Data Source = " + txtMerkezSunucu.Text + "; User=" + txtMerkezSqlKullanici.Text + "; " +
                                                "Password=" + txtMerkezSqlSifre.Text ?? "");
                try
                {
                    con.Open();
                    Reg.Kaydet("MerkezSqlData", txtMerkezSqlData.Text);
                    Reg.Kaydet("MerkezSqlKullanici", txtMerkezSqlKullanici.Text);
                    Reg.Kaydet("MerkezSqlParola", txtMerkezSqlSifre.Text);
                    Reg.Kaydet("MerkezSqlSunucu", txtMerkezSunucu.Text);
                    Reg.Kaydet("MerkezSqlSunucu", txtMerkezSunucu.Text);
                    Reg.Kaydet("SubeKodu", txtSubeKodu.Text);

                    return "Connection succesfully, SQL connection settings writed by registry";
                }
                catch (Exception)
                {

                    return "Connection Failed!";
                }
            }
            catch (Exception hata)
            {
                return hata.Message.ToString();
            }
        }

        /// <summary>
        /// Tests the local connection with VT.Test; on success it saves the same central fields and
        /// branch code as MerkezTest, and a balloon reports the result either way.
        /// </summary>
        private bool SubeBaglantiKontrol(SqlConnection con)
        {
            try
            {
                bool sonuc = Lib.VT.Test(con);
                if (sonuc)
                {
                    Reg.Kaydet("MerkezSqlData", txtMerkezSqlData.Text);
                    Reg.Kaydet("MerkezSqlKullanici", txtMerkezSqlKullanici.Text);
                    Reg.Kaydet("MerkezSqlParola", txtMerkezSqlSifre.Text);
                    Reg.Kaydet("MerkezSqlSunucu", txtMerkezSunucu.Text);
                    Reg.Kaydet("MerkezSqlSunucu", txtMerkezSunucu.Text);
                    Reg.Kaydet("SubeKodu", txtSubeKodu.Text);

                    BalonCikar("Connection succesfully, SQL connection settings writed by registry", false);
                    Lib.Log.YazTxt("Connection succesfully, SQL connection settings writed by registry");
                    return true;
                }
                else
                {
                    BalonCikar("Veritabanı bağlantısı yok ", true);

                    return false;
                }
            }
            catch (Exception ex)
            {
                BalonCikar("Veritabanı bağlantısı yok - " + ex.Message.ToString(), true);
                return false;
            }
        }

        private void btnSubeSqlTest_Click(object sender, EventArgs e)
        {
            SubeBaglantiKontrol(db.con());
        }

        /// <summary>
        /// Checks the branch code on both sides: all five fields must be filled, the local ListSube
        /// must contain the code, and the central ListSube reached with the text box settings must
        /// contain it too. Failures show a balloon and write the text log; exceptions go only to
        /// the console and return false. SubeAktar and the manual tools call this before any
        /// transfer.
        /// </summary>
        private bool subeKarsilikTest()
        {
            try
            {
                if (txtMerkezSqlData.Text == "" || txtMerkezSqlSifre.Text == "" || txtMerkezSqlKullanici.Text == "" || txtMerkezSunucu.Text == "" || txtSubeKodu.Text == "")
                {
                    BalonCikar("Eksik bilgiler var", true);
                    Lib.Log.YazTxt("Eksik bilgiler var");
                    return false;
                }

                var bilgi = Lib.VT.ListSube(db.con()).Where(u => u.Kod == txtSubeKodu.Text).FirstOrDefault();

                if (bilgi == null)
                {
                    BalonCikar(txtSubeKodu.Text + " kodlu şube hesabı bulunamadı!", true);
                    Lib.Log.YazTxt(txtSubeKodu.Text + " kodlu şube hesabı bulunamadı!");
                    return false;
                }

                var con = new SqlConnection("Data Source = " + txtMerkezSunucu.Text + "; User=" + txtMerkezSqlKullanici.Text + "; " +
                                                "Password=" + txtMerkezSqlSifre.Text + "; Database=" + txtMerkezSqlData.Text);

                var merkezdekiSube = Lib.VT.ListSube(con).Where(u => u.Kod == txtSubeKodu.Text).FirstOrDefault();

                if(merkezdekiSube == null)
                {
                    BalonCikar(txtSubeKodu.Text + " kodlu şube hesabı, merkezde bulunamadı!", true);
                    Lib.Log.YazTxt(txtSubeKodu.Text + " kodlu şube hesabı, merkezde bulunamadı!");
                    return false;
                }

                return true;
            }
            catch (Exception metinim)
            {
                Console.WriteLine(metinim.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// The branch code is saved only after it has been found in both databases.
        /// </summary>
        private void btnSubeKarsilikTest_Click(object sender, EventArgs e)
        {
            if (subeKarsilikTest())
            {
                Reg.Kaydet("SubeKodu", txtSubeKodu.Text);
                System.Windows.Forms.MessageBox.Show("Şube Karşılığı doğrulandı!");
            }
        }

        private void chbSesCikar_CheckedChanged(object sender, EventArgs e)
        {
            Reg.KaydetAyar("SesCikar", chbSesCikar.Checked);
            if (!_ayarDokunma) AyarCek();
        }

        private void nmCallerId_ValueChanged(object sender, EventArgs e)
        {
            Reg.Kaydet("CallerIdDelay", nmCallerId.Value.ToString());
            if (!_ayarDokunma) AyarCek();
        }

        private void chbKodsuzPerakendelereKodVer_CheckedChanged(object sender, EventArgs e)
        {
            Reg.KaydetAyar("KodsuzPerakendelereKodVer", chbKodsuzPerakendelereKodVer.Checked);
            if (!_ayarDokunma) AyarCek();
        }

        /// <summary>
        /// Repairs the cari links of sales already sent. Each local sale for this branch is matched
        /// to a central one by Miktar, SatisFiyat, FisNo and Tarih to the second, and the central
        /// CariId is set to the central cari with the same Kod. When no local cari matches and the
        /// local sale has CariId 0, a central CariId above 0 is reset to 0. The busy flags hold the
        /// timer jobs and reloads off while this runs on the UI thread.
        /// </summary>
        private void btnSatislariMerkezleKarsilastir_Click(object sender, EventArgs e)
        {
            _ayarDokunma = true;
            _subeAktarma = true;
            _mutfakDokunma = true;
            _callerBekle = true;
            _mobilBekle = true;

            btnSatislariMerkezleKarsilastir.Enabled = false;
            if (!chbMerkezAnaBilgisayar.Checked)
            {
                if (txtSubeKodu.Text != "")
                {
                    if (subeKarsilikTest())
                    {
                        // Merkeze baglanti olustur
                        var merkezBgl = new SqlConnection("Data Source = " + txtMerkezSunucu.Text + "; User=" + txtMerkezSqlKullanici.Text + "; " +
                                            "Password=" + txtMerkezSqlSifre.Text + "; Database=" + txtMerkezSqlData.Text);

                        var merkezdekiCariler = Lib.VT.TSCari(db.con());
                        if (merkezdekiCariler != null)
                        {
                            if (merkezdekiCariler.Count > 0)
                            {
                                var subemdekiUrunler = Lib.VT.TSUrun(db.con());
                                if (subemdekiUrunler != null)
                                {
                                    if (subemdekiUrunler.Count > 0)
                                    {
                                        var merkezdekiUrunler = Lib.VT.TSUrun(merkezBgl);
                                        if (merkezdekiUrunler != null)
                                        {
                                            if (merkezdekiUrunler.Count > 0)
                                            {
                                                // Same lookup as in SubeAktar: the local cari whose
                                                // Kod equals the branch code becomes Lib.Ayar.Subem.
                                                Lib.Ayar.Subem = merkezdekiCariler.Where(u => u.Kod == txtSubeKodu.Text).FirstOrDefault();

                                                if (Lib.Ayar.Subem != null)
                                                {
                                                    // Merkez Baglanti Aktif
                                                    var merkezdekiSubeler = Lib.VT.TSCari(merkezBgl);

                                                    if (merkezdekiSubeler != null)
                                                    {
                                                        if (merkezdekiSubeler.Count > 0)
                                                        {
                                                            var merkezdekiSubem = merkezdekiSubeler.Where(u => u.Kod == Lib.Ayar.Subem.Kod).FirstOrDefault();

                                                            if (merkezdekiSubem != null)
                                                            {
                                                                var subemdekiCariler = Lib.VT.TSTumCari(db.con());
                                                                var subemdekiUrunler2 = Lib.VT.TSTumUrun(db.con());

                                                                // Satışlarım karşılaştırma

                                                                var subedekiFisler = Lib.VT.TSListFis(db.con(), Lib.Ayar.Subem.Id).ToList();
                                                                var merkezdekiFisler = Lib.VT.TSListFis(merkezBgl, merkezdekiSubem.Id).ToList();

                                                                foreach (var item in subedekiFisler)
                                                                {
                                                                    // Times are compared as yyyy-MM-dd HH:mm:ss text, so
                                                                    // fractions of a second are ignored and 10:15:30.2
                                                                    // matches 10:15:30.9; when several central sales
                                                                    // agree on all four values, the first one is used.
                                                                    var ayniSatisiBul = merkezdekiFisler.Where(u => u.Miktar == item.Miktar && u.SatisFiyat == item.SatisFiyat && u.FisNo == item.FisNo && u.Tarih.ToString("yyyy-MM-dd HH:mm:ss") == item.Tarih.ToString("yyyy-MM-dd HH:mm:ss")).FirstOrDefault();
                                                                    if (ayniSatisiBul != null)
                                                                    {
                                                                        // merkezdekiCariler here is the local list and
                                                                        // merkezdekiSubeler the central one, as in
                                                                        // SubeAktar.
                                                                        var subedekiCari = merkezdekiCariler.Where(u => u.Id == item.CariId).FirstOrDefault();
                                                                        if (subedekiCari != null)
                                                                        {
                                                                            if (subedekiCari.Kod != "")
                                                                            {
                                                                                var merkezdekiCari = merkezdekiSubeler.Where(u => u.Kod == subedekiCari.Kod).FirstOrDefault();
                                                                                if (merkezdekiCari != null)
                                                                                {
                                                                                    // Only links that differ are updated, so running the
                                                                                    // tool again changes nothing already aligned.
                                                                                    if (ayniSatisiBul.CariId != merkezdekiCari.Id)
                                                                                    {
                                                                                        var sorgu = string.Format("update frFis set CariId = {0} where Id = {1}", merkezdekiCari.Id, ayniSatisiBul.Id);
                                                                                        var sonuc = Lib.VT.Exec(merkezBgl, sorgu);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Şubedekı satirlarda perakende satis varken fislerde perak var ancak carilerde sacmalama olmus ise iptal etmek icin geriye cek
                                                                            if (item.CariId == 0)
                                                                            {
                                                                                if (ayniSatisiBul.CariId > 0)
                                                                                {
                                                                                    // satış sonradan perakendeye çekiliyor.
                                                                                    var sorgu = string.Format("update frFis set CariId = 0 where Id = {0}", ayniSatisiBul.Id);
                                                                                    var sonuc = Lib.VT.Exec(merkezBgl, sorgu);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            _ayarDokunma = false;
            _subeAktarma = false;
            _mutfakDokunma = false;
            _callerBekle = false;
            _mobilBekle = false;
            btnSatislariMerkezleKarsilastir.Enabled = true;
        }

        /// <summary>
        /// Copies prices from the central database: each local product with a central product of
        /// the same UrunKodu gets all twelve price fields overwritten and is saved locally through
        /// DB.EkleUrun. The same gating checks as SubeAktar must pass first, though only the two
        /// product lists are used afterwards.
        /// </summary>
        private void btnFiyatlariMerkezdenAl_Click(object sender, EventArgs e)
        {
            btnFiyatlariMerkezdenAl.Enabled = false;
            _ayarDokunma = true;
            _subeAktarma = true;
            _mutfakDokunma = true;
            _callerBekle = true;
            _mobilBekle = true;

            if (!chbMerkezAnaBilgisayar.Checked)
            {
                if (txtSubeKodu.Text != "")
                {
                    if (subeKarsilikTest())
                    {
                        // Merkeze baglanti olustur
                        var merkezBgl = new SqlConnection("Data Source = " + txtMerkezSunucu.Text + "; User=" + txtMerkezSqlKullanici.Text + "; " +
                                            "Password=" + txtMerkezSqlSifre.Text + "; Database=" + txtMerkezSqlData.Text);

                        var merkezdekiCariler = Lib.VT.TSCari(db.con());
                        if (merkezdekiCariler != null)
                        {
                            if (merkezdekiCariler.Count > 0)
                            {
                                var subemdekiUrunler = Lib.VT.TSUrun(db.con());
                                if (subemdekiUrunler != null)
                                {
                                    if (subemdekiUrunler.Count > 0)
                                    {
                                        var merkezdekiUrunler = Lib.VT.TSUrun(merkezBgl);
                                        if (merkezdekiUrunler != null)
                                        {
                                            if (merkezdekiUrunler.Count > 0)
                                            {
                                                Lib.Ayar.Subem = merkezdekiCariler.Where(u => u.Kod == txtSubeKodu.Text).FirstOrDefault();

                                                if (Lib.Ayar.Subem != null)
                                                {
                                                    // Merkez Baglanti Aktif
                                                    var merkezdekiSubeler = Lib.VT.TSCari(merkezBgl);

                                                    if (merkezdekiSubeler != null)
                                                    {
                                                        if (merkezdekiSubeler.Count > 0)
                                                        {
                                                            var merkezdekiSubem = merkezdekiSubeler.Where(u => u.Kod == Lib.Ayar.Subem.Kod).FirstOrDefault();

                                                            if (merkezdekiSubem != null)
                                                            {
                                                                var subemdekiCariler = Lib.VT.TSTumCari(db.con());
                                                                var subemdekiUrunler2 = Lib.VT.TSTumUrun(db.con());

                                                                // Fiyatlar
                                                                foreach (var item in subemdekiUrunler)
                                                                {
                                                                    // A local product with no central match keeps its
                                                                    // prices.
                                                                    var merkezdekiUrun = merkezdekiUrunler.Where(u => u.UrunKodu == item.UrunKodu).FirstOrDefault();

                                                                    if (merkezdekiUrun != null)
                                                                    {
                                                                        item.TezgahFiyat = merkezdekiUrun.TezgahFiyat;
                                                                        item.MasaFiyat = merkezdekiUrun.MasaFiyat;
                                                                        item.PaketFiyat = merkezdekiUrun.PaketFiyat;
                                                                        item.OzelFiyat1 = merkezdekiUrun.OzelFiyat1;
                                                                        item.OzelFiyat2 = merkezdekiUrun.OzelFiyat2;
                                                                        item.OzelFiyat3 = merkezdekiUrun.OzelFiyat3;
                                                                        item.EkFiyat1 = merkezdekiUrun.EkFiyat1;
                                                                        item.EkFiyat2 = merkezdekiUrun.EkFiyat2;
                                                                        item.EkFiyat3 = merkezdekiUrun.EkFiyat3;
                                                                        item.EkFiyat4 = merkezdekiUrun.EkFiyat4;
                                                                        item.EkFiyat5 = merkezdekiUrun.EkFiyat5;
                                                                        item.EkFiyat6 = merkezdekiUrun.EkFiyat6;
                                                                        Lib.DB.EkleUrun(db.con(), item);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            _ayarDokunma = false;
            _subeAktarma = false;
            _mutfakDokunma = false;
            _callerBekle = false;
            _mobilBekle = false;
            btnFiyatlariMerkezdenAl.Enabled = true;
        }


        /// <summary>
        /// Double-clicking the branch code unlocks the report upload controls, which the designer
        /// leaves disabled.
        /// </summary>
        private void txtSubeKodu_DoubleClick(object sender, EventArgs e)
        {
            chbRaporAktarim.Enabled = true;
            nmRaporAktarim.Enabled = true;
        }

        private void nmRaporAktarim_ValueChanged(object sender, EventArgs e)
        {
            Reg.Kaydet("RaporAktarimDelay", nmRaporAktarim.Value.ToString());
            if (!_ayarDokunma) AyarCek();
        }

        /// <summary>
        /// Runs MobilGonder on the UI thread, so the form does not respond until the upload
        /// finishes; the button stays disabled meanwhile.
        /// </summary>
        private void btnRaporGonder_Click(object sender, EventArgs e)
        {
            btnRaporGonder.Enabled = false;
            MobilGonder();
            btnRaporGonder.Enabled = true;
        }

        /// <summary>
        /// Also handles chbFaturaliEkstre, but always saves chbEkstre's state under EkstreServis.
        /// </summary>
        private void chbEkstre_CheckedChanged(object sender, EventArgs e)
        {
            Reg.KaydetAyar("EkstreServis", chbEkstre.Checked);
            if (!_ayarDokunma) AyarCek();
        }

        /// <summary>
        /// Manual rebuild of frCariEkstre with the same Lib.Modul flags as the midnight run; it
        /// neither checks nor sets _ekstreBekle.
        /// </summary>
        private void btnEkstreCek_Click(object sender, EventArgs e)
        {
            btnEkstreCek.Enabled = false;
            Lib.Modul.CekSenet = true;
            Lib.Modul.Paket = true;
            Lib.Modul.Sube = true;
            Lib.Modul.Uretim = true;
            EkstreAktar();
            btnEkstreCek.Enabled = true;
        }

        /// <summary>
        /// Manual rebuild of frCariFaturaliEkstre, with the same flags and the same lack of a guard
        /// check.
        /// </summary>
        private void btnFaturaliEkstreCek_Click(object sender, EventArgs e)
        {
            btnFaturaliEkstreCek.Enabled = false;
            Lib.Modul.CekSenet = true;
            Lib.Modul.Paket = true;
            Lib.Modul.Sube = true;
            Lib.Modul.Uretim = true;
            FaturaliEkstreAktar();
            btnFaturaliEkstreCek.Enabled = true;
        }

        private void chbRaporAktarim_CheckedChanged(object sender, EventArgs e)
        {
            Reg.KaydetAyar("RaporAktarim", chbRaporAktarim.Checked);
            if (!_ayarDokunma) AyarCek();
        }

        private void btnMenuGonder_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reports local product codes and names to the central Tyz list. The branch code selects
        /// one of eight fixed property prefixes, and any other code does nothing. For each local
        /// product, a central row whose MrkKod equals the product code gets this branch's name and
        /// code updated when the name differs; when no such row exists, a new row is added with
        /// only this branch's name and code filled.
        /// </summary>
        private void btnKodlariMerkezeBildir_Click(object sender, EventArgs e)
        {
            btnKodlariMerkezeBildir.Enabled = false;

            _ayarDokunma = true;
            _subeAktarma = true;
            _mutfakDokunma = true;
            _callerBekle = true;
            _mobilBekle = true;

            if (!chbMerkezAnaBilgisayar.Checked)
            {
                if (txtSubeKodu.Text != "")
                {
                    if (subeKarsilikTest())
                    {
                        // Merkeze baglanti olustur
                        var merkezBgl = new SqlConnection("Data Source = " + txtMerkezSunucu.Text + "; User=" + txtMerkezSqlKullanici.Text + "; " +
                                            "Password=" + txtMerkezSqlSifre.Text + "; Database=" + txtMerkezSqlData.Text);

                        var merkezdekiCariler = Lib.VT.TSCari(db.con());
                        if (merkezdekiCariler != null)
                        {
                            if (merkezdekiCariler.Count > 0)
                            {
                                var subemdekiUrunler = Lib.VT.TSUrun(db.con());
                                if (subemdekiUrunler != null)
                                {
                                    if (subemdekiUrunler.Count > 0)
                                    {

                                        Lib.Ayar.Subem = merkezdekiCariler.Where(u => u.Kod == txtSubeKodu.Text).FirstOrDefault();

                                        if (Lib.Ayar.Subem != null)
                                        {
                                            var subeAdı = "";

                                            // Only these eight codes are handled; the chosen
                                            // prefix decides which pair of frTyz properties this
                                            // branch writes.
                                            if (Lib.Ayar.Subem.Kod == "005") subeAdı = "Als";
                                            else if (Lib.Ayar.Subem.Kod == "003") subeAdı = "Hty";
                                            else if (Lib.Ayar.Subem.Kod == "002") subeAdı = "Ata";
                                            else if (Lib.Ayar.Subem.Kod == "008") subeAdı = "Gze";
                                            else if (Lib.Ayar.Subem.Kod == "007") subeAdı = "Bst";
                                            else if (Lib.Ayar.Subem.Kod == "006") subeAdı = "Adl";
                                            else if (Lib.Ayar.Subem.Kod == "009") subeAdı = "Ksy";
                                            else if (Lib.Ayar.Subem.Kod == "004") subeAdı = "Bar";

                                            if (subeAdı != "")
                                            {
                                                // A null or empty central list ends the method, so
                                                // it never adds rows to an empty list.
                                                var tuyizler = Lib.Liste.Tyz(merkezBgl);

                                                if (tuyizler != null)
                                                {
                                                    if (tuyizler.Count > 0)
                                                    {
                                                        foreach (var item in subemdekiUrunler)
                                                        {
                                                            // A central row is recognised only when its MrkKod
                                                            // equals this local product's code.
                                                            var varmi = tuyizler.Where(u => u.MrkKod == item.UrunKodu).FirstOrDefault();

                                                            if (varmi == null)
                                                            {
                                                                var ekle = new frTyz();

                                                                if (subeAdı == "Als")
                                                                {
                                                                    ekle.AlsAd = item.UrunAdi;
                                                                    ekle.AlsKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }

                                                                if (subeAdı == "Hty")
                                                                {
                                                                    ekle.HtyAd = item.UrunAdi;
                                                                    ekle.HtyKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }

                                                                if (subeAdı == "Ata")
                                                                {
                                                                    ekle.AtaAd = item.UrunAdi;
                                                                    ekle.AtaKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }

                                                                if (subeAdı == "Gze")
                                                                {
                                                                    ekle.GzeAd = item.UrunAdi;
                                                                    ekle.GzeKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }

                                                                if (subeAdı == "Bst")
                                                                {
                                                                    ekle.BstAd = item.UrunAdi;
                                                                    ekle.BstKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }

                                                                if (subeAdı == "Adl")
                                                                {
                                                                    ekle.AdlAd = item.UrunAdi;
                                                                    ekle.AdlKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }
                                                                if (subeAdı == "Ksy")
                                                                {
                                                                    ekle.KsyAd = item.UrunAdi;
                                                                    ekle.KsyKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }

                                                                if (subeAdı == "Bar")
                                                                {
                                                                    ekle.BarAd = item.UrunAdi;
                                                                    ekle.BarKod = item.UrunKodu;
                                                                    Lib.Ekle.Tyz(merkezBgl, ekle); 
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (varmi != null)
                                                                {
                                                                    // A changed name triggers the write; when the name
                                                                    // already matches, the row is left alone even if its
                                                                    // code differs.
                                                                    if (subeAdı == "Als" && varmi.AlsAd != item.UrunAdi)
                                                                    {
                                                                        varmi.AlsAd = item.UrunAdi;
                                                                        varmi.AlsKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }

                                                                    if (subeAdı == "Hty" && varmi.HtyAd != item.UrunAdi)
                                                                    {
                                                                        varmi.HtyAd = item.UrunAdi;
                                                                        varmi.HtyKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }

                                                                    if (subeAdı == "Ata" && varmi.AtaAd != item.UrunAdi)
                                                                    {
                                                                        varmi.AtaAd = item.UrunAdi;
                                                                        varmi.AtaKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }

                                                                    if (subeAdı == "Gze" && varmi.GzeAd != item.UrunAdi)
                                                                    {
                                                                        varmi.GzeAd = item.UrunAdi;
                                                                        varmi.GzeKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }

                                                                    if (subeAdı == "Bst" && varmi.BstAd != item.UrunAdi)
                                                                    {
                                                                        varmi.BstAd = item.UrunAdi;
                                                                        varmi.BstKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }

                                                                    if (subeAdı == "Adl" && varmi.AdlAd != item.UrunAdi)
                                                                    {
                                                                        varmi.AdlAd = item.UrunAdi;
                                                                        varmi.AdlKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }

                                                                    if (subeAdı == "Ksy" && varmi.KsyAd != item.UrunAdi)
                                                                    {
                                                                        varmi.KsyAd = item.UrunAdi;
                                                                        varmi.KsyKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }

                                                                    if (subeAdı == "Bar" && varmi.BarAd != item.UrunAdi)
                                                                    {
                                                                        varmi.BarAd = item.UrunAdi;
                                                                        varmi.BarKod = item.UrunKodu;
                                                                        Lib.Ekle.Tyz(merkezBgl, varmi);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            _ayarDokunma = false;
            _subeAktarma = false;
            _mutfakDokunma = false;
            _callerBekle = false;
            _mobilBekle = false;
            btnKodlariMerkezeBildir.Enabled = true;
        }

        /// <summary>
        /// Manual transfer; SubeAktar runs on the UI thread and sets its own guard flag.
        /// </summary>
        private void btnSubeAktar_Click(object sender, EventArgs e)
        {
            btnSubeAktar.Enabled = false;

            SubeAktar();

            btnSubeAktar.Enabled = true;
        }

        /// <summary>
        /// Runs a backup through Lib.Yedek on db.con(8), with the button disabled while it runs.
        /// </summary>
        private void btnBulutYedekle_Click(object sender, EventArgs e)
        {
            btnBulutYedekle.Enabled = false;

            Lib.Yedek.YedekAl(db.con(8));

            btnBulutYedekle.Enabled = true;
        }

        /// <summary>
        /// Worker-thread body for timer-driven uploads.
        /// </summary>
        private void bwRaporAktar_DoWork(object sender, DoWorkEventArgs e)
        {
            MobilGonder();
        }

        /// <summary>
        /// Disposes the designer components container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every NumericUpDown accepts 1 to 10000, nmRaporAktarim starts at 1800,
        /// the report checkbox and its interval start disabled, the central-computer box is hidden
        /// and disabled, the password box masks its input, and the form starts minimized.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAyar));
            this.chbMutfakFis = new System.Windows.Forms.CheckBox();
            this.nmTabletMutfakFis = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.chbMerkezAnaBilgisayar = new System.Windows.Forms.CheckBox();
            this.txtSubeKodu = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMerkezSunucu = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMerkezSqlKullanici = new System.Windows.Forms.TextBox();
            this.txtMerkezSqlSifre = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtMerkezSqlData = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSubeSqlData = new System.Windows.Forms.TextBox();
            this.btnMerkezSqlTest = new System.Windows.Forms.Button();
            this.btnSubeSqlTest = new System.Windows.Forms.Button();
            this.btnSubeKarsilikTest = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.nmSubeAktarim = new System.Windows.Forms.NumericUpDown();
            this.chbSubeAktarim = new System.Windows.Forms.CheckBox();
            this.chbSesCikar = new System.Windows.Forms.CheckBox();
            this.chbcid = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nmCallerId = new System.Windows.Forms.NumericUpDown();
            this.chbKodsuzPerakendelereKodVer = new System.Windows.Forms.CheckBox();
            this.btnSatislariMerkezleKarsilastir = new System.Windows.Forms.Button();
            this.btnFiyatlariMerkezdenAl = new System.Windows.Forms.Button();
            this.nmRaporAktarim = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.chbRaporAktarim = new System.Windows.Forms.CheckBox();
            this.btnRaporGonder = new System.Windows.Forms.Button();
            this.chbEkstre = new System.Windows.Forms.CheckBox();
            this.btnEkstreCek = new System.Windows.Forms.Button();
            this.chbFaturaliEkstre = new System.Windows.Forms.CheckBox();
            this.btnFaturaliEkstreCek = new System.Windows.Forms.Button();
            this.btnKodlariMerkezeBildir = new System.Windows.Forms.Button();
            this.btnSubeAktar = new System.Windows.Forms.Button();
            this.btnBulutYedekle = new System.Windows.Forms.Button();
            this.bwRaporAktar = new System.ComponentModel.BackgroundWorker();
            this.lblV = new System.Windows.Forms.Label();
            this.nmTabletMutfakFis.BeginInit();
            this.nmSubeAktarim.BeginInit();
            this.nmCallerId.BeginInit();
            this.nmRaporAktarim.BeginInit();
            this.SuspendLayout();
            // 
            // chbMutfakFis
            // 
            this.chbMutfakFis.AutoSize = true;
            this.chbMutfakFis.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbMutfakFis.Location = new System.Drawing.Point(114, 216);
            this.chbMutfakFis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbMutfakFis.Name = "chbMutfakFis";
            this.chbMutfakFis.Size = new System.Drawing.Size(167, 22);
            this.chbMutfakFis.TabIndex = 0;
            this.chbMutfakFis.Text = "Tablet Mutfak Fiş Yazdır";
            this.chbMutfakFis.UseVisualStyleBackColor = true;
            this.chbMutfakFis.CheckedChanged += new System.EventHandler(this.chbMutfakFis_CheckedChanged);
            // 
            // nmTabletMutfakFis
            // 
            this.nmTabletMutfakFis.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.nmTabletMutfakFis.Location = new System.Drawing.Point(14, 214);
            this.nmTabletMutfakFis.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nmTabletMutfakFis.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nmTabletMutfakFis.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmTabletMutfakFis.Name = "nmTabletMutfakFis";
            this.nmTabletMutfakFis.Size = new System.Drawing.Size(66, 23);
            this.nmTabletMutfakFis.TabIndex = 1;
            this.nmTabletMutfakFis.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmTabletMutfakFis.ValueChanged += new System.EventHandler(this.nmTabletMutfakFis_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label1.Location = new System.Drawing.Point(87, 217);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "sn";
            // 
            // chbMerkezAnaBilgisayar
            // 
            this.chbMerkezAnaBilgisayar.AutoSize = true;
            this.chbMerkezAnaBilgisayar.Enabled = false;
            this.chbMerkezAnaBilgisayar.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbMerkezAnaBilgisayar.Location = new System.Drawing.Point(197, 364);
            this.chbMerkezAnaBilgisayar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbMerkezAnaBilgisayar.Name = "chbMerkezAnaBilgisayar";
            this.chbMerkezAnaBilgisayar.Size = new System.Drawing.Size(172, 22);
            this.chbMerkezAnaBilgisayar.TabIndex = 3;
            this.chbMerkezAnaBilgisayar.Text = "Bu Merkez Ana Bilgisayar";
            this.chbMerkezAnaBilgisayar.UseVisualStyleBackColor = true;
            this.chbMerkezAnaBilgisayar.Visible = false;
            this.chbMerkezAnaBilgisayar.CheckedChanged += new System.EventHandler(this.chbMerkezAnaBilgisayar_CheckedChanged);
            // 
            // txtSubeKodu
            // 
            this.txtSubeKodu.Location = new System.Drawing.Point(112, 137);
            this.txtSubeKodu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSubeKodu.Name = "txtSubeKodu";
            this.txtSubeKodu.Size = new System.Drawing.Size(87, 23);
            this.txtSubeKodu.TabIndex = 4;
            this.txtSubeKodu.DoubleClick += new System.EventHandler(this.txtSubeKodu_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label2.Location = new System.Drawing.Point(38, 140);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 18);
            this.label2.TabIndex = 5;
            this.label2.Text = "Şube Kodu";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label3.Location = new System.Drawing.Point(11, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(95, 18);
            this.label3.TabIndex = 7;
            this.label3.Text = "Merkez Sunucu";
            // 
            // txtMerkezSunucu
            // 
            this.txtMerkezSunucu.Location = new System.Drawing.Point(112, 13);
            this.txtMerkezSunucu.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMerkezSunucu.Name = "txtMerkezSunucu";
            this.txtMerkezSunucu.Size = new System.Drawing.Size(295, 23);
            this.txtMerkezSunucu.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label4.Location = new System.Drawing.Point(18, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 18);
            this.label4.TabIndex = 9;
            this.label4.Text = "Kullanıcı Şifre";
            // 
            // txtMerkezSqlKullanici
            // 
            this.txtMerkezSqlKullanici.Location = new System.Drawing.Point(112, 44);
            this.txtMerkezSqlKullanici.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMerkezSqlKullanici.Name = "txtMerkezSqlKullanici";
            this.txtMerkezSqlKullanici.Size = new System.Drawing.Size(109, 23);
            this.txtMerkezSqlKullanici.TabIndex = 8;
            // 
            // txtMerkezSqlSifre
            // 
            this.txtMerkezSqlSifre.Location = new System.Drawing.Point(243, 44);
            this.txtMerkezSqlSifre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMerkezSqlSifre.Name = "txtMerkezSqlSifre";
            this.txtMerkezSqlSifre.Size = new System.Drawing.Size(164, 23);
            this.txtMerkezSqlSifre.TabIndex = 10;
            this.txtMerkezSqlSifre.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label5.Location = new System.Drawing.Point(25, 78);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 18);
            this.label5.TabIndex = 12;
            this.label5.Text = "Merkez Data";
            // 
            // txtMerkezSqlData
            // 
            this.txtMerkezSqlData.Location = new System.Drawing.Point(112, 75);
            this.txtMerkezSqlData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtMerkezSqlData.Name = "txtMerkezSqlData";
            this.txtMerkezSqlData.Size = new System.Drawing.Size(295, 23);
            this.txtMerkezSqlData.TabIndex = 11;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label6.Location = new System.Drawing.Point(39, 109);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 18);
            this.label6.TabIndex = 14;
            this.label6.Text = "Şube Data";
            // 
            // txtSubeSqlData
            // 
            this.txtSubeSqlData.Location = new System.Drawing.Point(112, 106);
            this.txtSubeSqlData.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtSubeSqlData.Name = "txtSubeSqlData";
            this.txtSubeSqlData.ReadOnly = true;
            this.txtSubeSqlData.Size = new System.Drawing.Size(295, 23);
            this.txtSubeSqlData.TabIndex = 13;
            // 
            // btnMerkezSqlTest
            // 
            this.btnMerkezSqlTest.Location = new System.Drawing.Point(413, 11);
            this.btnMerkezSqlTest.Name = "btnMerkezSqlTest";
            this.btnMerkezSqlTest.Size = new System.Drawing.Size(141, 87);
            this.btnMerkezSqlTest.TabIndex = 15;
            this.btnMerkezSqlTest.Text = "Merkez SQL Test ve Bilgileri Kaydet";
            this.btnMerkezSqlTest.UseVisualStyleBackColor = true;
            this.btnMerkezSqlTest.Click += new System.EventHandler(this.btnMerkezSqlTest_Click);
            // 
            // btnSubeSqlTest
            // 
            this.btnSubeSqlTest.Location = new System.Drawing.Point(413, 106);
            this.btnSubeSqlTest.Name = "btnSubeSqlTest";
            this.btnSubeSqlTest.Size = new System.Drawing.Size(141, 25);
            this.btnSubeSqlTest.TabIndex = 16;
            this.btnSubeSqlTest.Text = "Şube SQL Test";
            this.btnSubeSqlTest.UseVisualStyleBackColor = true;
            this.btnSubeSqlTest.Click += new System.EventHandler(this.btnSubeSqlTest_Click);
            // 
            // btnSubeKarsilikTest
            // 
            this.btnSubeKarsilikTest.Location = new System.Drawing.Point(413, 137);
            this.btnSubeKarsilikTest.Name = "btnSubeKarsilikTest";
            this.btnSubeKarsilikTest.Size = new System.Drawing.Size(141, 25);
            this.btnSubeKarsilikTest.TabIndex = 17;
            this.btnSubeKarsilikTest.Text = "Şube Karşılık Test";
            this.btnSubeKarsilikTest.UseVisualStyleBackColor = true;
            this.btnSubeKarsilikTest.Click += new System.EventHandler(this.btnSubeKarsilikTest_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label7.Location = new System.Drawing.Point(87, 187);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(21, 18);
            this.label7.TabIndex = 20;
            this.label7.Text = "sn";
            // 
            // nmSubeAktarim
            // 
            this.nmSubeAktarim.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.nmSubeAktarim.Location = new System.Drawing.Point(14, 184);
            this.nmSubeAktarim.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nmSubeAktarim.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nmSubeAktarim.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmSubeAktarim.Name = "nmSubeAktarim";
            this.nmSubeAktarim.Size = new System.Drawing.Size(66, 23);
            this.nmSubeAktarim.TabIndex = 19;
            this.nmSubeAktarim.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmSubeAktarim.ValueChanged += new System.EventHandler(this.nmSubeAktarim_ValueChanged);
            // 
            // chbSubeAktarim
            // 
            this.chbSubeAktarim.AutoSize = true;
            this.chbSubeAktarim.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbSubeAktarim.Location = new System.Drawing.Point(114, 186);
            this.chbSubeAktarim.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbSubeAktarim.Name = "chbSubeAktarim";
            this.chbSubeAktarim.Size = new System.Drawing.Size(105, 22);
            this.chbSubeAktarim.TabIndex = 18;
            this.chbSubeAktarim.Text = "Şube Aktarım";
            this.chbSubeAktarim.UseVisualStyleBackColor = true;
            this.chbSubeAktarim.CheckedChanged += new System.EventHandler(this.chbSubeAktarim_CheckedChanged);
            // 
            // chbSesCikar
            // 
            this.chbSesCikar.AutoSize = true;
            this.chbSesCikar.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbSesCikar.Location = new System.Drawing.Point(287, 213);
            this.chbSesCikar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbSesCikar.Name = "chbSesCikar";
            this.chbSesCikar.Size = new System.Drawing.Size(82, 22);
            this.chbSesCikar.TabIndex = 21;
            this.chbSesCikar.Text = "Ses Çıkar";
            this.chbSesCikar.UseVisualStyleBackColor = true;
            this.chbSesCikar.CheckedChanged += new System.EventHandler(this.chbSesCikar_CheckedChanged);
            // 
            // chbcid
            // 
            this.chbcid.AutoSize = true;
            this.chbcid.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbcid.Location = new System.Drawing.Point(114, 247);
            this.chbcid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbcid.Name = "chbcid";
            this.chbcid.Size = new System.Drawing.Size(76, 22);
            this.chbcid.TabIndex = 22;
            this.chbcid.Text = "Caller ID";
            this.chbcid.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label8.Location = new System.Drawing.Point(87, 248);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 18);
            this.label8.TabIndex = 24;
            this.label8.Text = "sn";
            // 
            // nmCallerId
            // 
            this.nmCallerId.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.nmCallerId.Location = new System.Drawing.Point(14, 245);
            this.nmCallerId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nmCallerId.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nmCallerId.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmCallerId.Name = "nmCallerId";
            this.nmCallerId.Size = new System.Drawing.Size(66, 23);
            this.nmCallerId.TabIndex = 23;
            this.nmCallerId.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmCallerId.ValueChanged += new System.EventHandler(this.nmCallerId_ValueChanged);
            // 
            // chbKodsuzPerakendelereKodVer
            // 
            this.chbKodsuzPerakendelereKodVer.AutoSize = true;
            this.chbKodsuzPerakendelereKodVer.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbKodsuzPerakendelereKodVer.Location = new System.Drawing.Point(199, 246);
            this.chbKodsuzPerakendelereKodVer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbKodsuzPerakendelereKodVer.Name = "chbKodsuzPerakendelereKodVer";
            this.chbKodsuzPerakendelereKodVer.Size = new System.Drawing.Size(200, 22);
            this.chbKodsuzPerakendelereKodVer.TabIndex = 25;
            this.chbKodsuzPerakendelereKodVer.Text = "Kodsuz Perakendelere Kod Ver";
            this.chbKodsuzPerakendelereKodVer.UseVisualStyleBackColor = true;
            this.chbKodsuzPerakendelereKodVer.CheckedChanged += new System.EventHandler(this.chbKodsuzPerakendelereKodVer_CheckedChanged);
            // 
            // btnSatislariMerkezleKarsilastir
            // 
            this.btnSatislariMerkezleKarsilastir.Location = new System.Drawing.Point(13, 323);
            this.btnSatislariMerkezleKarsilastir.Name = "btnSatislariMerkezleKarsilastir";
            this.btnSatislariMerkezleKarsilastir.Size = new System.Drawing.Size(186, 25);
            this.btnSatislariMerkezleKarsilastir.TabIndex = 26;
            this.btnSatislariMerkezleKarsilastir.Text = "Satışları Merkezle Karşılaştır";
            this.btnSatislariMerkezleKarsilastir.UseVisualStyleBackColor = true;
            this.btnSatislariMerkezleKarsilastir.Click += new System.EventHandler(this.btnSatislariMerkezleKarsilastir_Click);
            // 
            // btnFiyatlariMerkezdenAl
            // 
            this.btnFiyatlariMerkezdenAl.Location = new System.Drawing.Point(205, 323);
            this.btnFiyatlariMerkezdenAl.Name = "btnFiyatlariMerkezdenAl";
            this.btnFiyatlariMerkezdenAl.Size = new System.Drawing.Size(146, 25);
            this.btnFiyatlariMerkezdenAl.TabIndex = 27;
            this.btnFiyatlariMerkezdenAl.Text = "Fiyatları Merkezden Al";
            this.btnFiyatlariMerkezdenAl.UseVisualStyleBackColor = true;
            this.btnFiyatlariMerkezdenAl.Click += new System.EventHandler(this.btnFiyatlariMerkezdenAl_Click);
            // 
            // nmRaporAktarim
            // 
            this.nmRaporAktarim.Enabled = false;
            this.nmRaporAktarim.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.nmRaporAktarim.Location = new System.Drawing.Point(14, 276);
            this.nmRaporAktarim.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.nmRaporAktarim.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nmRaporAktarim.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nmRaporAktarim.Name = "nmRaporAktarim";
            this.nmRaporAktarim.Size = new System.Drawing.Size(66, 23);
            this.nmRaporAktarim.TabIndex = 28;
            this.nmRaporAktarim.Value = new decimal(new int[] { 1800, 0, 0, 0 });
            this.nmRaporAktarim.ValueChanged += new System.EventHandler(this.nmRaporAktarim_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.label9.Location = new System.Drawing.Point(85, 278);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(21, 18);
            this.label9.TabIndex = 30;
            this.label9.Text = "sn";
            // 
            // chbRaporAktarim
            // 
            this.chbRaporAktarim.AutoSize = true;
            this.chbRaporAktarim.Checked = true;
            this.chbRaporAktarim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRaporAktarim.Enabled = false;
            this.chbRaporAktarim.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbRaporAktarim.Location = new System.Drawing.Point(112, 277);
            this.chbRaporAktarim.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbRaporAktarim.Name = "chbRaporAktarim";
            this.chbRaporAktarim.Size = new System.Drawing.Size(111, 22);
            this.chbRaporAktarim.TabIndex = 29;
            this.chbRaporAktarim.Text = "Rapor Aktarım";
            this.chbRaporAktarim.UseVisualStyleBackColor = true;
            this.chbRaporAktarim.CheckedChanged += new System.EventHandler(this.chbRaporAktarim_CheckedChanged);
            // 
            // btnRaporGonder
            // 
            this.btnRaporGonder.Location = new System.Drawing.Point(223, 276);
            this.btnRaporGonder.Name = "btnRaporGonder";
            this.btnRaporGonder.Size = new System.Drawing.Size(98, 25);
            this.btnRaporGonder.TabIndex = 31;
            this.btnRaporGonder.Text = "Rapor Gönder";
            this.btnRaporGonder.UseVisualStyleBackColor = true;
            this.btnRaporGonder.Click += new System.EventHandler(this.btnRaporGonder_Click);
            // 
            // chbEkstre
            // 
            this.chbEkstre.AutoSize = true;
            this.chbEkstre.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbEkstre.Location = new System.Drawing.Point(413, 186);
            this.chbEkstre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbEkstre.Name = "chbEkstre";
            this.chbEkstre.Size = new System.Drawing.Size(64, 22);
            this.chbEkstre.TabIndex = 32;
            this.chbEkstre.Text = "Ekstre";
            this.chbEkstre.UseVisualStyleBackColor = true;
            this.chbEkstre.CheckedChanged += new System.EventHandler(this.chbEkstre_CheckedChanged);
            // 
            // btnEkstreCek
            // 
            this.btnEkstreCek.Location = new System.Drawing.Point(510, 184);
            this.btnEkstreCek.Name = "btnEkstreCek";
            this.btnEkstreCek.Size = new System.Drawing.Size(44, 25);
            this.btnEkstreCek.TabIndex = 33;
            this.btnEkstreCek.Text = "Çek";
            this.btnEkstreCek.UseVisualStyleBackColor = true;
            this.btnEkstreCek.Click += new System.EventHandler(this.btnEkstreCek_Click);
            // 
            // chbFaturaliEkstre
            // 
            this.chbFaturaliEkstre.AutoSize = true;
            this.chbFaturaliEkstre.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.chbFaturaliEkstre.Location = new System.Drawing.Point(413, 216);
            this.chbFaturaliEkstre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbFaturaliEkstre.Name = "chbFaturaliEkstre";
            this.chbFaturaliEkstre.Size = new System.Drawing.Size(92, 22);
            this.chbFaturaliEkstre.TabIndex = 32;
            this.chbFaturaliEkstre.Text = "Fat. Ekstre";
            this.chbFaturaliEkstre.UseVisualStyleBackColor = true;
            this.chbFaturaliEkstre.CheckedChanged += new System.EventHandler(this.chbEkstre_CheckedChanged);
            // 
            // btnFaturaliEkstreCek
            // 
            this.btnFaturaliEkstreCek.Location = new System.Drawing.Point(510, 214);
            this.btnFaturaliEkstreCek.Name = "btnFaturaliEkstreCek";
            this.btnFaturaliEkstreCek.Size = new System.Drawing.Size(44, 25);
            this.btnFaturaliEkstreCek.TabIndex = 33;
            this.btnFaturaliEkstreCek.Text = "Çek";
            this.btnFaturaliEkstreCek.UseVisualStyleBackColor = true;
            this.btnFaturaliEkstreCek.Click += new System.EventHandler(this.btnFaturaliEkstreCek_Click);
            // 
            // btnKodlariMerkezeBildir
            // 
            this.btnKodlariMerkezeBildir.Location = new System.Drawing.Point(13, 354);
            this.btnKodlariMerkezeBildir.Name = "btnKodlariMerkezeBildir";
            this.btnKodlariMerkezeBildir.Size = new System.Drawing.Size(146, 25);
            this.btnKodlariMerkezeBildir.TabIndex = 41;
            this.btnKodlariMerkezeBildir.Text = "Kodları Merkeze Bildir";
            this.btnKodlariMerkezeBildir.UseVisualStyleBackColor = true;
            this.btnKodlariMerkezeBildir.Click += new System.EventHandler(this.btnKodlariMerkezeBildir_Click);
            // 
            // btnSubeAktar
            // 
            this.btnSubeAktar.Location = new System.Drawing.Point(223, 184);
            this.btnSubeAktar.Name = "btnSubeAktar";
            this.btnSubeAktar.Size = new System.Drawing.Size(98, 25);
            this.btnSubeAktar.TabIndex = 42;
            this.btnSubeAktar.Text = "Aktar";
            this.btnSubeAktar.UseVisualStyleBackColor = true;
            this.btnSubeAktar.Click += new System.EventHandler(this.btnSubeAktar_Click);
            // 
            // btnBulutYedekle
            // 
            this.btnBulutYedekle.Location = new System.Drawing.Point(456, 323);
            this.btnBulutYedekle.Name = "btnBulutYedekle";
            this.btnBulutYedekle.Size = new System.Drawing.Size(98, 25);
            this.btnBulutYedekle.TabIndex = 43;
            this.btnBulutYedekle.Text = "Bulut Yedekle";
            this.btnBulutYedekle.UseVisualStyleBackColor = true;
            this.btnBulutYedekle.Click += new System.EventHandler(this.btnBulutYedekle_Click);
            // 
            // bwRaporAktar
            // 
            this.bwRaporAktar.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRaporAktar_DoWork);
            // 
            // lblV
            // 
            this.lblV.AutoSize = true;
            this.lblV.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.lblV.Location = new System.Drawing.Point(398, 292);
            this.lblV.Name = "lblV";
            this.lblV.Size = new System.Drawing.Size(18, 18);
            this.lblV.TabIndex = 44;
            this.lblV.Text = "v.";
            // 
            // frmAyar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 389);
            this.Controls.Add(this.lblV);
            this.Controls.Add(this.btnBulutYedekle);
            this.Controls.Add(this.btnSubeAktar);
            this.Controls.Add(this.btnKodlariMerkezeBildir);
            this.Controls.Add(this.btnFaturaliEkstreCek);
            this.Controls.Add(this.chbFaturaliEkstre);
            this.Controls.Add(this.btnEkstreCek);
            this.Controls.Add(this.chbEkstre);
            this.Controls.Add(this.btnRaporGonder);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.chbRaporAktarim);
            this.Controls.Add(this.nmRaporAktarim);
            this.Controls.Add(this.btnFiyatlariMerkezdenAl);
            this.Controls.Add(this.btnSatislariMerkezleKarsilastir);
            this.Controls.Add(this.chbKodsuzPerakendelereKodVer);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.nmCallerId);
            this.Controls.Add(this.chbcid);
            this.Controls.Add(this.chbSesCikar);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.nmSubeAktarim);
            this.Controls.Add(this.chbSubeAktarim);
            this.Controls.Add(this.btnSubeKarsilikTest);
            this.Controls.Add(this.btnSubeSqlTest);
            this.Controls.Add(this.btnMerkezSqlTest);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtSubeSqlData);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtMerkezSqlData);
            this.Controls.Add(this.txtMerkezSqlSifre);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMerkezSqlKullanici);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMerkezSunucu);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSubeKodu);
            this.Controls.Add(this.chbMerkezAnaBilgisayar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nmTabletMutfakFis);
            this.Controls.Add(this.chbMutfakFis);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 162);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmAyar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LorbeVik Konsol";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.frmAyar_Load);
            this.Resize += new System.EventHandler(this.frmAyar_Resize);
            this.nmTabletMutfakFis.EndInit();
            this.nmSubeAktarim.EndInit();
            this.nmCallerId.EndInit();
            this.nmRaporAktarim.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
