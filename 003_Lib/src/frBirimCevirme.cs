/*
 * Links a UrunId to two int fields and a decimal Katsayi, each zero when unset.
 */
namespace Lib
{
	public class frBirimCevirme : Entity
	{

		public int UrunId { get; set; }
		public int Birim1 { get; set; }
		public int Birim2 { get; set; }
		public decimal Katsayi { get; set; }

	}
}
