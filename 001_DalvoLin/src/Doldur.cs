using Lib;

namespace DalvoLin.Classes
{
    /// <summary>
    /// Loads a record whole for its editing screen.
    /// </summary>
    public static class Doldur
    {
        /// <summary>
        /// The product with its unit, category, VAT rate, printer and picture (sp_UrunBilgi); null
        /// when there is none.
        /// </summary>
        public static frUrun Urun(int urunId)
        {
            dbHelper db = new dbHelper();
            return VT.UrunBilgi(db.con(), urunId);
        }
    }
}
