// Stand-in for DevExpress.XtraSplashScreen (splash screen and wait form shown by SplashScreenManager),
// which is not served. The form is shown modeless on the calling thread and repainted at once.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public class SplashFormBase : XtraForm
    {
        public SplashFormBase() { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.CenterScreen; ShowInTaskbar = false; TopMost = true; }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public class SplashScreen : SplashFormBase { }

    public class WaitForm : SplashFormBase
    {
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
    }

    public class SplashScreenManager
    {
        readonly Form form;
        SplashScreenManager(Form form) { this.form = form; }

        /// <summary>The manager of the form shown now; null when none is shown.</summary>
        public static SplashScreenManager Default { get; private set; }

        public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;

        public static void ShowForm(Type type) => ShowForm(null, type, true, true, true);

        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (Default != null && Default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash Form has already been opened.");
                return;
            }
            var f = (Form)Activator.CreateInstance(type);
            if (parentForm != null) { f.StartPosition = FormStartPosition.Manual; f.Location = new System.Drawing.Point(parentForm.Left + (parentForm.Width - f.Width) / 2, parentForm.Top + (parentForm.Height - f.Height) / 2); }
            Default = new SplashScreenManager(f);
            f.Show();
            f.Refresh();
        }

        public static void CloseForm() => CloseForm(true);

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            var m = Default;
            if (m == null || !m.IsSplashFormVisible)
            {
                Default = null;
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form has already been closed.");
                return;
            }
            Default = null;
            m.form.Close();
            m.form.Dispose();
        }

        public void SetWaitFormCaption(string caption) { if (form is WaitForm w) { w.SetCaption(caption); w.Refresh(); } }
        public void SetWaitFormDescription(string description) { if (form is WaitForm w) { w.SetDescription(description); w.Refresh(); } }
    }
}
