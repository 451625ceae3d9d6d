/*
 * Declares, inside the partial frmSatis form class, a nested enumeration of measurement units
 * covering a plain count, mass, volume and length.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Resources;
using System.Management;
using DevExpress.XtraEditors;
using Lib;
using System.Web.Services;
using DevExpress.Utils;
using Excel;
using DevExpress.XtraEditors.Controls;
using System.Diagnostics.Eventing.Reader;
using DevExpress.XtraReports.UI;


namespace DalvoLin
{
    public partial class frmSatis : Form
    {
        /// <summary>
        /// Values follow declaration order from zero, so Quantity is 0 and Kilometer is 7;
        /// inserting or reordering members changes them.
        /// </summary>
        public enum Unit
        {
            Quantity,
            Gram,
            Kilogram,
            Tonne,
            Milliliter,
            Liter,
            Meter,
            Kilometer
        }
    }
}
