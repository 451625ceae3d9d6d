/*
 * Adds a single string, FiyatTipi, to Entity; it is null until assigned.
 */
using Dapper;
using System.Data.SqlClient;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Windows.Forms;
namespace Lib
{
    public class FiyatTipim : Entity
    {
        public string FiyatTipi { get; set; }
    }
}
