// TEMPORARY build placeholder: frmUrun hands a saved product back to the invoice screen. Deleted by the
// issue that brings frmFaturaIrsaliye into the build.
using System.Windows.Forms;
namespace DalvoLin
{
    public class frmFaturaIrsaliye : Form { public void urunSecTetikle(int urunId) { } }
}
