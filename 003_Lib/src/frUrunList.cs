/*
 * Entity-derived short product row with names, a decimal Fiyat and a decimal Stok.
 */
namespace Lib
{
	public class frUrunList : Entity
	{

		public string UrunAdi { get; set; }
		public string Birim { get; set; }
		public decimal Fiyat { get; set; }
		public string Kategori { get; set; }
		public string AltKategori { get; set; }
		public decimal Stok { get; set; }

	}
}
