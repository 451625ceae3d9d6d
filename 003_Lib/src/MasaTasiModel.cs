/*
 * Entity-derived row with a Secili flag, a product name string and a decimal Miktar.
 */
namespace Lib
{
	public class MasaTasiModel : Entity
	{

		public bool Secili { get; set; }
		public string UrunAdi { get; set; }
		public decimal Miktar { get; set; }

	}
}
