/*
 * Entity-derived data holder with a decimal Fiyat, three integer keys, a name string and the Arti
 * and Eksi flags.
 */
namespace Lib
{
	public class IlaveModel : Entity
	{

		public decimal Fiyat { get; set; }
		public int UrunId { get; set; }
		public int FisId { get; set; }
		public int FisNo { get; set; }
		public string IlaveAdi { get; set; }
		public bool Arti { get; set; }
		public bool Eksi { get; set; }

	}
}
