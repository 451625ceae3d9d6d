/*
 * Entity-derived record with a UrunId, a name, a decimal Fiyat, the Sabit, Arti and Eksi flags,
 * and YaziciId and IlaveUrunId keys.
 */
namespace Lib
{
	public class frIlave : Entity
	{

		public int UrunId { get; set; }
		public string IlaveAdi { get; set; }
		public decimal Fiyat { get; set; }
		public bool Sabit { get; set; }
		public bool Arti { get; set; }
		public bool Eksi { get; set; }
		public int YaziciId { get; set; }
		public int IlaveUrunId { get; set; }

		/// <summary>
		/// These three carry display values: names for YaziciId and IlaveUrunId and a Secili flag.
		/// </summary>
		public string YaziciAdi { get; set; }
		public bool Secili { get; set; }
		public string IlaveUrun { get; set; }

	}
}
