// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public partial class frmSatis { void InitializeComponent() { } }
    public class TouchScrollHelper { public TouchScrollHelper(object v, object f) { } }
}
