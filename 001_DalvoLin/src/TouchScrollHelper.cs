using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;

namespace DalvoLin
{
    /// <summary>
    /// Touch scrolling for a grid view: a finger dragged over the rows moves them with it, the
    /// row first touched staying under the finger. A drag does not count as a cell click.
    /// </summary>
    public class TouchScrollHelper
    {
        readonly GridView view;
        int tutulanSatir = -1;
        bool kaydirdi = false;

        public TouchScrollHelper(GridView view, Form form)
        {
            this.view = view;
            view.MouseDown += View_MouseDown;
            view.MouseMove += View_MouseMove;
            view.MouseUp += View_MouseUp;
            // A finger lifted while another window is in front ends the drag.
            form.Deactivate += (s, e) => tutulanSatir = -1;
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            kaydirdi = false;
            tutulanSatir = e.Button == MouseButtons.Left ? view.CalcHitInfo(e.Location).RowHandle : -1;
        }

        private void View_MouseMove(object sender, MouseEventArgs e)
        {
            if (tutulanSatir < 0 || e.Button != MouseButtons.Left) return;
            var hi = view.CalcHitInfo(e.Location);
            if (!hi.InRow || hi.RowHandle == tutulanSatir) return;
            // Scrolling by the rows between them brings the touched row back under the finger.
            int ust = view.TopRowIndex;
            view.TopRowIndex = ust + tutulanSatir - hi.RowHandle;
            if (view.TopRowIndex != ust) kaydirdi = true;
        }

        private void View_MouseUp(object sender, MouseEventArgs e)
        {
            if (kaydirdi) DXMouseEventArgs.GetMouseArgs(e).Handled = true;
            tutulanSatir = -1;
            kaydirdi = false;
        }
    }
}
