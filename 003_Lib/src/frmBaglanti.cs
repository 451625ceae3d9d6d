/*
 * Lets the user pick a SQL Server instance, login and database, test and save them through Reg,
 * and run SQL script files from the startup folder to create or update a database. Each script is
 * split into batches on lines holding only GO, and the batches run one at a time on a background
 * Thread, with progress painted as text straight onto progressBar1. The creation and update
 * workers connect with Windows integrated security, while the pre-checks in the click handlers
 * connect with the SQL user and password typed into the form. When the form is built with guncelle
 * set to true, Load locks every input and starts the update at once, and the worker restarts the
 * application when it finishes.
 */
#region

using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Lib;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;

#endregion

namespace Lib
{
    public partial class frmBaglanti : Form
    {
        /// <summary>
        /// When true, the form runs in unattended update mode: Load disables every control and
        /// calls updateBas, which starts VeritabaniUpdate without asking, and the worker ends with
        /// Application.Restart instead of a message. Only the bool constructor sets it.
        /// </summary>
        private bool guncelle = false;

        public frmBaglanti()
        {
            // Turns off the WinForms cross-thread check because VeritabanıKurulumu,
            // VeritabanıKurulumuTekel and VeritabaniUpdate run on plain Threads and read and
            // change the form's controls directly.
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            // Runs after InitializeComponent so the title set here replaces the designer's Text.
            DilKontrol();
        }

        /// <summary>
        /// Same setup as the default constructor. guncelle is stored last, and Load reads it later.
        /// </summary>
        public frmBaglanti(bool _guncelle)
        {
            CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
            DilKontrol();
            guncelle = _guncelle;
        }

        /// <summary>
        /// Builds the window title from a fixed text and Devex.ProgramAdi.
        /// </summary>
        private void DilKontrol()
        {
            Text = "SQL" + " " + "Bağlantı Ayar | " + Devex.ProgramAdi;
        }

        private void cbbServer_DropDown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the database list on demand using SQL authentication with the typed user and
        /// password, so the server, user and password must already be set. An empty server shows a
        /// warning and leaves the list untouched.
        /// </summary>
        private void cbbDatabase_DropDown(object sender, EventArgs e)
        {
            if (cbbServer.Text == "")
            {
                Msj.UyariGoster("Sunucu seçiniz!");
                return;
            }
            try
            {
                // The list is cleared first so that opening the drop-down again does not duplicate
                // names.
                cbbDatabase.Items.Clear();
                DataTable dt = new DataTable();
                // Only the server name is concatenated in; the user and password go through the
                // {0} and {1} placeholders. For example, server "PC01\SQLEXPRESS" and user "sa"
                // give "Data Source = PC01\SQLEXPRESS; User ID=sa; Password=...; " with no
                // catalog.
                var connectionString = string.Format("Data Source = " + cbbServer.Text + "; User ID={0}; Password={1}; ", txtSqlKullanici.Text, txtSqlParola.Text);
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    using (var cmd = new SqlCommand("select name from sys.Databases", connection))
                    {
                        using (var r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                string dbName = r[0].ToString();
                                // The four system databases are hidden, so only user databases can
                                // be chosen.
                                if (dbName != "master" && dbName != "tempdb" && dbName != "model" && dbName != "msdb")
                                {
                                    cbbDatabase.Items.Add(dbName);
                                }
                            }
                        }
                    }
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Any failure, from a bad login to an unreachable server, ends here. Items cleared
                // before the failure stay cleared.
                Msj.HataGoster(ex.Message.ToString());
            }
        }

        private void frmBaglanti_Load(object sender, EventArgs e)
        {
            // Step 6 is the amount that every PerformStep call in VeritabaniUpdate adds. The
            // creation workers use Value++ instead.
            progressBar1.Step = 6;
            progressBar1.Value = 0;
            if (cbbDatabase.Text != "")
            {
                btnOlustur.Enabled = false;
            }
            // The hidden text boxes only carry the full paths of script files expected next to the
            // executable. The workers read them with File.ReadAllText, which throws if a file is
            // missing.
            txtDosya.Text = Application.StartupPath + "\\script.sql";
            txtDosyaTekel.Text = Application.StartupPath + "\\TKscript.sql";
            txtUpdateTablo.Text = Application.StartupPath + "\\updateTablo.sql";
            txtUpdateSutun.Text = Application.StartupPath + "\\updateSutun.sql";
            txtUpdateProc.Text = Application.StartupPath + "\\updateProc.sql";
            txtUpdateRelation.Text = Application.StartupPath + "\\updateRelation.sql";
            txtUpdateView.Text = Application.StartupPath + "\\updateSabit.sql";
            txtUpdateTrigger.Text = Application.StartupPath + "\\updateTrigger.sql";
            // These fields are filled from Reg before the guncelle check, so updateBas below
            // validates and connects with the stored settings.
            txtSqlKullanici.Text = Reg.sqlkullanici;
            txtSqlParola.Text = Reg.sqlparola;
            cbbDatabase.Text = Reg.sqldata;
            // Without a stored server, the default is the local machine's SQLEXPRESS instance, for
            // example "PC01\SQLEXPRESS" on a machine named PC01.
            if (Reg.sqlsunucu == "") cbbServer.Text = Environment.MachineName + "\\SQLEXPRESS"; else cbbServer.Text = Reg.sqlsunucu;

            // In update mode every input is disabled and the border is removed, so nothing can be
            // changed while updateBas starts the worker without a confirmation prompt.
            if (guncelle)
            {
                btnKaydet.Enabled = false;
                btnOlustur.Enabled = false;
                btnTest.Enabled = false;
                btnOlusturTekel.Enabled = false;
                btnUpdate.Enabled = false;
                FormBorderStyle = FormBorderStyle.None;
                cbbServer.Enabled = false;
                txtSqlKullanici.Enabled = false;
                txtSqlParola.Enabled = false;
                cbbDatabase.Enabled = false;
                updateBas();
            }
        }

        /// <summary>
        /// Builds the connection string for the creation workers: the chosen server, or the machine
        /// name when none is chosen, with the master catalog, because the target database may not
        /// exist yet. It uses Windows integrated security, not the typed SQL login.
        /// </summary>
        private string BaglantiOlustur()
        {
            var builder = new SqlConnectionStringBuilder();
            if (!string.IsNullOrEmpty(cbbServer.Text))
                builder.DataSource = cbbServer.Text;
            else
                builder.DataSource = Environment.MachineName;
            builder.InitialCatalog = "master";
            builder.IntegratedSecurity = true;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Same as BaglantiOlustur, but it opens the chosen database directly, since
        /// VeritabaniUpdate runs its scripts inside it.
        /// </summary>
        private string UpdateOlustur()
        {
            var builder = new SqlConnectionStringBuilder();
            if (!string.IsNullOrEmpty(cbbServer.Text))
                builder.DataSource = cbbServer.Text;
            else
                builder.DataSource = Environment.MachineName;
            builder.InitialCatalog = cbbDatabase.Text;
            builder.IntegratedSecurity = true;
            return builder.ConnectionString;
        }

        /// <summary>
        /// Runs on the worker thread started by btnOlustur_Click and executes the script at
        /// txtDosya.Text batch by batch against master.
        /// </summary>
        private void VeritabanıKurulumu()
        {
            // The server, database and save controls are locked while the script runs, so the
            // values read below cannot change mid-run.
            cbbDatabase.Enabled = false;
            btnKaydet.Enabled = false;
            cbbServer.Enabled = false;
            var conn = new SqlConnection(BaglantiOlustur());

            conn.Open();
            string scriptText = File.ReadAllText(txtDosya.Text);
            var dbname = cbbDatabase.Text.Trim();
            // Nothing is executed when the trimmed database name is empty, because the name is
            // needed to replace the [CPS] token.
            if (dbname.Length > 0)
            {
                // Every "[CPS]" token in the script becomes the bracketed target name, with any
                // "]" doubled so the name stays one identifier. For example, "My]Db" becomes
                // "[My]]Db]".
                scriptText = scriptText.Replace("[CPS]", "[" + dbname.Replace("]", "]]") + "]");
                // Splits on lines that hold only GO, in any case and with surrounding whitespace
                // allowed, since GO separates batches and is not T-SQL itself. "CREATE TABLE A(x
                // int)\nGO\nCREATE TABLE B(y int)" gives two batches, and empty pieces, such as
                // the one after a final GO, are skipped by the Trim check below.
                string[] commands = Regex.Split(scriptText, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                // Maximum counts all pieces, empty ones included, while Value only advances for
                // batches that were executed.
                progressBar1.Maximum = commands.Length;
                bool ok = true;

                foreach (string cmd in commands)
                {
                    if (cmd.Trim() != "")
                    {
                        try
                        {
                            new SqlCommand(cmd, conn).ExecuteNonQuery();
                            // Integer arithmetic gives the percent before Value is incremented, so
                            // the text lags one batch behind. With Value 3 and 8 pieces, 300 / 8 =
                            // 37, and Math.Round leaves it at 37.
                            decimal value = (progressBar1.Value * 100) / commands.Length;
                            decimal rounded = Math.Round(value);
                            var d = string.Format("Creating database [{0}]  % {1}...", dbname, rounded.ToString("N0"));
                            // The text is painted over the bar with CreateGraphics, so it is not
                            // kept and disappears whenever the bar repaints.
                            progressBar1.CreateGraphics().DrawString(d, new Font("Arial", (float)10, FontStyle.Regular), Brushes.Black, new PointF(10, progressBar1.Height / 2 - 7));
                            progressBar1.Value++;
                        }
                        catch (Exception exp)
                        {
                            // The first failing batch stops the loop. Batches already run are not
                            // undone, and btnOlustur is re-enabled so creation can be tried again.
                            ok = false;
                            Msj.UyariGoster("Bu veritabanı zaten var" + Environment.NewLine + exp.Message.ToString());
                            btnOlustur.Enabled = true;
                            break;
                        }
                    }
                }
                // The success message appears only when no batch failed. The controls and the bar
                // are reset either way.
                if (ok) Msj.BilgiGoster("Veritabanı oluşturuldu!");
                cbbDatabase.Enabled = true;
                btnKaydet.Enabled = true;
                cbbServer.Enabled = true;
                conn.Close();
                btnTest.Enabled = true;
                progressBar1.Value = 0;
            }
        }

        /// <summary>
        /// Same flow as VeritabanıKurulumu, but it runs the script at txtDosyaTekel.Text and
        /// reports with its own message. btnOlusturTekel_Click starts it.
        /// </summary>
        private void VeritabanıKurulumuTekel()
        {
            cbbDatabase.Enabled = false;
            btnKaydet.Enabled = false;
            cbbServer.Enabled = false;
            var conn = new SqlConnection(BaglantiOlustur());

            conn.Open();
            string scriptText = File.ReadAllText(txtDosyaTekel.Text);
            var dbname = cbbDatabase.Text.Trim();
            if (dbname.Length > 0)
            {
                // The [CPS] replacement and GO splitting work as in VeritabanıKurulumu, so both
                // scripts use the same token for the database name.
                scriptText = scriptText.Replace("[CPS]", "[" + dbname.Replace("]", "]]") + "]");
                string[] commands = Regex.Split(scriptText, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
                progressBar1.Maximum = commands.Length;
                bool ok = true;

                foreach (string cmd in commands)
                {
                    if (cmd.Trim() != "")
                    {
                        try
                        {
                            new SqlCommand(cmd, conn).ExecuteNonQuery();
                            decimal value = (progressBar1.Value * 100) / commands.Length;
                            decimal rounded = Math.Round(value);
                            var d = string.Format("Creating database [{0}]  % {1}...", dbname, rounded.ToString("N0"));
                            progressBar1.CreateGraphics().DrawString(d, new Font("Arial", (float)10, FontStyle.Regular), Brushes.Black, new PointF(10, progressBar1.Height / 2 - 7));
                            progressBar1.Value++;
                        }
                        catch (Exception exp)
                        {
                            ok = false;
                            Msj.UyariGoster("Bu veritabanı zaten var" + Environment.NewLine + exp.Message.ToString());
                            btnOlustur.Enabled = true;
                            break;
                        }
                    }
                }
                if (ok) Msj.BilgiGoster("TK Veritabanı oluşturuldu!");
                cbbDatabase.Enabled = true;
                btnKaydet.Enabled = true;
                cbbServer.Enabled = true;
                conn.Close();
                btnTest.Enabled = true;
                progressBar1.Value = 0;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by updateBas and applies up to six update scripts to
        /// the chosen database in a fixed order: tables, columns, relations, procedures, the file
        /// at txtUpdateView.Text, then triggers only when Lib.Ayar.CariTriggerKullanma is true.
        /// </summary>
        private void VeritabaniUpdate()
        {
            // Connects through UpdateOlustur with integrated security and the chosen catalog, not
            // with the SQL login that updateBas checked.
            var conn = new SqlConnection(UpdateOlustur());
            int percent;
            try
            {
                // If the database cannot be opened, the form closes without a message.
                conn.Open();
            }
            catch
            {
                Close();
                return;
            }
            // All six files are read before any batch runs, so a missing file throws here before
            // the database is changed.
            string tablo = File.ReadAllText(txtUpdateTablo.Text);
            string sutun = File.ReadAllText(txtUpdateSutun.Text);
            string procedure = File.ReadAllText(txtUpdateProc.Text);
            string relation = File.ReadAllText(txtUpdateRelation.Text);
            string sabit = File.ReadAllText(txtUpdateView.Text);
            string trigger = File.ReadAllText(txtUpdateTrigger.Text);
            string[] commands1 = Regex.Split(tablo, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            string[] commands2 = Regex.Split(sutun, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            string[] commands3 = Regex.Split(procedure, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            string[] commands4 = Regex.Split(relation, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            string[] commands5 = Regex.Split(sabit, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            string[] commands6 = Regex.Split(trigger, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            // This total only sizes the starting step; each phase below sets Maximum again to its
            // own piece count.
            progressBar1.Maximum = commands1.Length + commands2.Length + commands3.Length + commands3.Length + commands5.Length;
            decimal guncelMaximum = 0;
            decimal percentMax = 0;
            // The shown percentage is Value / Maximum * 100 in decimal, and the check guards the
            // division. With Step 6 and Maximum 20, one PerformStep moves Value from 0 to 6, and
            // the text shows 30.
            if(progressBar1.Maximum > 0) {
                percentMax = (decimal)progressBar1.Value / (decimal)progressBar1.Maximum;
                percentMax = percentMax * 100;
                guncelMaximum = percentMax;
            }

            percent = (int)((double)(progressBar1.Value) / (double)(progressBar1.Maximum) * 1);
            progressBar1.PerformStep();
            // The starting text is painted once, before any batch runs.
            progressBar1.CreateGraphics().DrawString(guncelMaximum.ToString("n0") + "%" + " " + "Güncelleme Başlıyor..", new Font("Arial", (float)8.25, FontStyle.Regular), Brushes.Black, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));

            bool ok = true;
            // Resetting Maximum restarts the percentage scale for this phase. A ProgressBar keeps
            // Value within Maximum and PerformStep never raises it above Maximum, so the text
            // stays at 100 once a phase reaches the top.
            progressBar1.Maximum = commands1.Length;
            foreach (string cmd in commands1)
            {
                if (cmd.Trim() != "")
                {
                    try
                    {
                        new SqlCommand(cmd, conn).ExecuteNonQuery();
                        percent = (int)((double)progressBar1.Value / (double)progressBar1.Maximum * 15);
                        progressBar1.PerformStep();
                        if(progressBar1.Maximum > 0) {
                            percentMax = (decimal)progressBar1.Value / (decimal)progressBar1.Maximum;
                            percentMax = percentMax * 100;
                            guncelMaximum = percentMax;
                        }

                        progressBar1.CreateGraphics().DrawString(guncelMaximum.ToString("n0") + "%" + " " + "Tablolar Güncelleştiriliyor..", new Font("Arial", (float)8.25, FontStyle.Regular), Brushes.Black, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));
                    }
                    catch (Exception exp)
                    {
                        // A failing batch stops only this phase. ok becomes false, but the
                        // following phases still run on the same connection.
                        ok = false;
                        MesajKutusu.Goster(exp.Message.ToString() + "Tabloları eklerken problem oluştu", "Tablo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnUpdate.Enabled = true;
                        break;
                    }
                }
            }
            // Each phase repeats the same pattern of executing a batch, stepping the bar,
            // computing the percentage and painting its own label.
            progressBar1.Maximum = commands2.Length;
            foreach (string cmd in commands2)
            {
                if (cmd.Trim() != "")
                {
                    try
                    {
                        new SqlCommand(cmd, conn).ExecuteNonQuery();
                        percent = (int)((double)progressBar1.Value / (double)progressBar1.Maximum * 20);
                        progressBar1.PerformStep();
                        if(progressBar1.Maximum > 0) {
                            percentMax = (decimal)progressBar1.Value / (decimal)progressBar1.Maximum;
                            percentMax = percentMax * 100;
                            guncelMaximum = percentMax;
                        }
                        progressBar1.CreateGraphics().DrawString(guncelMaximum.ToString("n0") + "%" + " " + "Sütunlar Güncelleştiriliyor..", new Font("Arial", (float)8.25, FontStyle.Regular), Brushes.Black, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));
                    }
                    catch (Exception exp)
                    {
                        ok = false;
                        MesajKutusu.Goster(exp.Message.ToString() + "Sütunlar Güncellenirken Hata Oluştu", "Sutun", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnUpdate.Enabled = true;
                        break;
                    }
                }
            }
            // Relations, from commands4, run before procedures, from commands3, so the array
            // numbering does not match the order of execution.
            progressBar1.Maximum = commands4.Length;
            foreach (string cmd in commands4)
            {
                if (cmd.Trim() != "")
                {
                    try
                    {
                        new SqlCommand(cmd, conn).ExecuteNonQuery();
                        percent = (int)((double)progressBar1.Value / (double)progressBar1.Maximum * 35);
                        progressBar1.PerformStep();
                        if(progressBar1.Maximum > 0) {
                            percentMax = (decimal)progressBar1.Value / (decimal)progressBar1.Maximum;
                            percentMax = percentMax * 100;
                            guncelMaximum = percentMax;
                        }

                        progressBar1.CreateGraphics().DrawString(guncelMaximum.ToString("n0") + "%" + " " + "Relationlar Güncelleştiriliyor..", new Font("Arial", (float)8.25, FontStyle.Regular), Brushes.Black, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));
                    }
                    catch (Exception exp)
                    {
                        ok = false;
                        MesajKutusu.Goster(exp.Message.ToString() + "Tablo ilişkileri Güncellenirken Hata Oluştu", "Relation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnUpdate.Enabled = true;
                        break;
                    }
                }
            }
            progressBar1.Maximum = commands3.Length;
            foreach (string cmd in commands3)
            {
                if (cmd.Trim() != "")
                {
                    try
                    {
                        new SqlCommand(cmd, conn).ExecuteNonQuery();
                        percent = (int)((double)progressBar1.Value / (double)progressBar1.Maximum * 55);
                        progressBar1.PerformStep();
                        if(progressBar1.Maximum > 0) {
                            percentMax = (decimal)progressBar1.Value / (decimal)progressBar1.Maximum;
                            percentMax = percentMax * 100;
                            guncelMaximum = percentMax;
                        }

                        progressBar1.CreateGraphics().DrawString(guncelMaximum.ToString("n0") + "%" + " " + "Procedureler Güncelleştiriliyor..", new Font("Arial", (float)8.25, FontStyle.Regular), Brushes.Black, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));
                    }
                    catch (Exception exp)
                    {
                        ok = false;
                        MesajKutusu.Goster(exp.Message.ToString() + "Procedure'ler Güncellenirken Hata Oluştu", "Procedure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnUpdate.Enabled = true;
                        break;
                    }
                }
            }
            progressBar1.Maximum = commands5.Length;
            foreach (string cmd in commands5)
            {
                if (cmd.Trim() != "")
                {
                    try
                    {
                        new SqlCommand(cmd, conn).ExecuteNonQuery();
                        percent = (int)((double)progressBar1.Value / (double)progressBar1.Maximum * 70);
                        progressBar1.PerformStep();
                        if(progressBar1.Maximum > 0) {
                            percentMax = (decimal)progressBar1.Value / (decimal)progressBar1.Maximum;
                            percentMax = percentMax * 100;
                            guncelMaximum = percentMax;
                        }

                        progressBar1.CreateGraphics().DrawString(guncelMaximum.ToString("n0") + "%" + " " + "Sabitler Güncelleştiriliyor..", new Font("Arial", (float)8.25, FontStyle.Regular), Brushes.Black, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));
                    }
                    catch (Exception exp)
                    {
                        ok = false;
                        MesajKutusu.Goster(exp.Message.ToString() + "Sabitler Güncellenirken Hata Oluştu", "Sabit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnUpdate.Enabled = true;
                        break;
                    }
                }
            }

            // Trigger batches run only when this setting is on, and they neither move the bar nor
            // redraw its text.
            if (Lib.Ayar.CariTriggerKullanma)
            {
                foreach (string cmd in commands6)
                {
                    if (cmd.Trim() != "")
                    {
                        try
                        {
                            new SqlCommand(cmd, conn).ExecuteNonQuery();
                        }
                        catch (Exception exp)
                        {
                            ok = false;
                            MesajKutusu.Goster(exp.Message.ToString() + "Trigger Güncellenirken Hata Oluştu", "Trigger", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            btnUpdate.Enabled = true;
                            break;
                        }
                    }
                }
            }

            // The final step, the completion text and the closing lines below run whether or not
            // ok is true.
            if (ok)
                percent = (int)((double)progressBar1.Value / (double)progressBar1.Maximum * 100);
            progressBar1.PerformStep();

            if(progressBar1.Maximum > 0) {
                percentMax = (decimal)progressBar1.Value / (decimal)progressBar1.Maximum;
                percentMax = percentMax * 100;
                guncelMaximum = percentMax;
            }

            progressBar1.CreateGraphics().DrawString(guncelMaximum.ToString("n0") + "%" + " " + "Güncelleme başarıyla tamamlandı!", new Font("Arial", (float)8.25, FontStyle.Regular), Brushes.Black, new PointF(progressBar1.Width / 2 - 10, progressBar1.Height / 2 - 7));
            conn.Close();
            // A manual run ends with a message. A run started through the bool constructor
            // restarts the application instead.
            if(!guncelle){
                Msj.BilgiGoster("Güncelleme başarılı");
            }
            if (guncelle)
            {
                Application.Restart();
            }
        }

        /// <summary>
        /// Checks the typed SQL login against the server without a catalog. Only when Open succeeds
        /// are the server, user and password stored through Reg.SqlKaydet, and the database choice
        /// is not stored here. All three fields must be non-empty first.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            if ((txtSqlKullanici.Text == "") || (txtSqlParola.Text == "") || cbbServer.Text == "")
            {
                MesajKutusu.Goster("Missing fields available" + Environment.NewLine + "Fill out the SQL Server selection and the server's SQL username and password!", "Attention", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                var conn = new SqlConnection("Data Source = " + cbbServer.Text + "; User=" + txtSqlKullanici.Text + "; Password=" + txtSqlParola.Text + "");
                try
                {
                    conn.Open();
                    Msj.BilgiGoster("Bağlantı Başarılı OK");
                    Reg.SqlKaydet("SQLServer", cbbServer.Text);
                    Reg.SqlKaydet("SQLUser", txtSqlKullanici.Text);
                    Reg.SqlKaydet("SQLPass", txtSqlParola.Text);
                }
                catch (Exception ex)
                {
                    // The exception text goes to the log, while the user only sees a generic
                    // failure.
                    Lib.Log.YazTxt("frmBaglanti btnTest_Click - " + ex.Message.ToString());
                    Msj.HataGoster("Connection Failed!");
                }
            }
        }

        /// <summary>
        /// Checks the SQL login on the UI thread, then starts VeritabanıKurulumu on a separate
        /// Thread so the form stays responsive. The worker itself connects with integrated security
        /// through BaglantiOlustur, so both the SQL login and the Windows account need access to
        /// the server.
        /// </summary>
        private void btnOlustur_Click(object sender, EventArgs e)
        {
            if ((cbbServer.Text == "") || (txtSqlKullanici.Text == "") || (txtSqlParola.Text == ""))
            {
                Msj.HataGoster("Please fill all fields!");
                return;
            }
            var conn = new SqlConnection("Data Source = " + cbbServer.Text + "; User=" + txtSqlKullanici.Text + "; Password=" + txtSqlParola.Text + "");
            try
            {
                conn.Open();
            }
            catch
            {
                Msj.HataGoster("HATA! Bağlantı kurulamadı!");
                return;
            }
            Thread thr = new Thread(VeritabanıKurulumu);
            thr.Start();
            // The buttons are disabled after Start. When a named database was processed, the
            // worker re-enables btnTest, and it re-enables btnOlustur only after a failed batch.
            btnOlustur.Enabled = false;
            btnOlusturTekel.Enabled = false;
            btnTest.Enabled = false;
        }

        /// <summary>
        /// All four settings are saved before the connection is tried, so they stay stored even
        /// when the database name is empty or Open fails.
        /// </summary>
        private void btnKaydet_Click(object sender, EventArgs e)
        {
            Reg.SqlKaydet("SQLServer", cbbServer.Text);
            Reg.SqlKaydet("SQLUser", txtSqlKullanici.Text);
            Reg.SqlKaydet("SQLPass", txtSqlParola.Text);
            Reg.SqlKaydet("SQLData", cbbDatabase.Text);
            var conn = new SqlConnection("Data Source = " + cbbServer.Text + "; Initial Catalog = " + cbbDatabase.Text + "; User=" + txtSqlKullanici.Text + "; Password=" + txtSqlParola.Text + "");
            // An empty database name only produces a warning; the values saved above are kept.
            if (cbbDatabase.Text == "")
            {
                Msj.UyariGoster("You must create a database!");
            }
            else
            {
                try
                {
                    conn.Open();
                    // Reg.ayarSor picks between two restart paths. When it is false, the
                    // AyarlarYapildi flag is stored as true first, and then both paths relaunch
                    // the same way.
                    if (conn.State == ConnectionState.Open && Reg.ayarSor)
                    {
                        Msj.BilgiGoster("SQL Ayarları yapıldı OK");
                        Msj.BilgiGoster("Program yeniden başlatılıyor...");
                        // The restart launches DalvoLin.exe from the startup folder and then kills
                        // the current process.
                        System.Diagnostics.Process.Start(Application.StartupPath + "\\DalvoLin.exe");
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                        Close();
                    }
                    else
                    {
                        if (conn.State == ConnectionState.Closed)
                        {
                            Msj.HataGoster("Sql bağlantısı kurulamadı!");
                            return;
                        }
                        else if (conn.State == ConnectionState.Open && !Reg.ayarSor)
                        {
                            Reg.KaydetAyar("AyarlarYapildi", true);
                            Msj.BilgiGoster("SQL Ayarları yapıldı OK");
                            Msj.BilgiGoster("Program yeniden başlatılıyor...");
                            System.Diagnostics.Process.Start(Application.StartupPath + "\\DalvoLin.exe");
                            System.Diagnostics.Process.GetCurrentProcess().Kill();
                            Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Open failures, such as a wrong login or an unknown database, land here, and
                    // the reason is both shown and logged.
                    Lib.Log.YazTxt("frmBaglanti btnKaydet_Click - " + ex.Message.ToString());
                    Msj.HataGoster("HATA: Bağlantı kurulamadı! " + Environment.NewLine + ex.Message.ToString());
                }
            }
        }
        /// <summary>
        /// Shared entry point for updates from btnUpdate_Click and from Load in update mode. All
        /// four fields must be filled, and a SQL-login connection to the chosen database must open
        /// before the update starts. It returns true only when VeritabaniUpdate was started on a
        /// new Thread.
        /// </summary>
        private bool updateBas()
        {
            try
            {
                if ((cbbServer.Text == "") || (txtSqlKullanici.Text == "") || (txtSqlParola.Text == "") ||
                    cbbDatabase.Text == "")
                {
                    Msj.HataGoster("Please fill all fields!");
                    return false;
                }
                var conn =
                    new SqlConnection("Data Source = " + cbbServer.Text + "; Initial Catalog = " + cbbDatabase.Text +
                                      "; User=" + txtSqlKullanici.Text + "; Password=" + txtSqlParola.Text + "");
                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    // The log tag names btnUpdate_Click even when Load is the caller.
                    Lib.Log.YazTxt("frmBaglanti btnUpdate_Click - " + ex.Message.ToString());
                    Msj.HataGoster("HATA: Bağlantı kurulamadı! " + Environment.NewLine + ex.Message.ToString());
                    return false;
                }
                // Update mode starts without asking. A manual run needs a Yes from Msj.Sor, and
                // any other answer returns false.
                if (guncelle)
                {
                    Thread thr = new Thread(VeritabaniUpdate);
                    thr.Start();
                    btnUpdate.Enabled = false;
                    return true;
                }
                else
                {
                    if (Msj.Sor("You just have to do this when you need it! Can you take it long?") ==
                        DialogResult.Yes)
                    {
                        Thread thr = new Thread(VeritabaniUpdate);
                        thr.Start();
                        btnUpdate.Enabled = false;
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any other exception is written only to the console, and the method reports
                // false.
                Console.Write(exp.Message.ToString());
                return false;
            }
        }
        /// <summary>
        /// The result of updateBas is ignored here, since updateBas shows its own messages.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            updateBas();
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void progressBar1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same checks as btnOlustur_Click, but it starts VeritabanıKurulumuTekel, which runs the
        /// script at txtDosyaTekel.Text.
        /// </summary>
        private void btnOlusturTekel_Click(object sender, EventArgs e)
        {
            if ((cbbServer.Text == "") || (txtSqlKullanici.Text == "") || (txtSqlParola.Text == ""))
            {
                Msj.HataGoster("Please fill all fields!");
                return;
            }
            var conn = new SqlConnection("Data Source = " + cbbServer.Text + "; User=" + txtSqlKullanici.Text + "; Password=" + txtSqlParola.Text + "");
            try
            {
                conn.Open();
            }
            catch
            {
                Msj.HataGoster("HATA: Bağlantı kurulamadı! ");
                return;
            }
            Thread thr = new Thread(VeritabanıKurulumuTekel);
            thr.Start();
            btnOlustur.Enabled = false;
            btnOlusturTekel.Enabled = false;
            btnTest.Enabled = false;
        }
    }
}
