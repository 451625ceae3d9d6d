// TEMPORARY build placeholders: each is replaced by the real class, and this file deleted, by the issue that writes it.
using System; using System.Collections.Generic; using System.Windows.Forms; using Lib;
namespace DalvoLin
{
    public partial class rprZ { void InitializeComponent() { } }
}
