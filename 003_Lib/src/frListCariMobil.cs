/*
 * Entity-derived row carrying FirmaId, CariId and SubeId keys, three decimal balances, a Tip
 * string with a TipId, and display text.
 */
namespace Lib
{
	public class frListCariMobil : Entity
	{

		public int FirmaId { get; set; }
		public string CariAdi { get; set; }
		public int CariId { get; set; }
		public decimal Bakiye { get; set; }
		public decimal BorcBakiye { get; set; }
		public decimal AlacakBakiye { get; set; }
		public int SubeId { get; set; }
		public string Tip { get; set; }
		public int TipId { get; set; }
		/// <summary>
		/// BaDurum and strBakiye are strings kept beside the decimal Bakiye; nothing here derives
		/// them from it.
		/// </summary>
		public string BaDurum { get; set; }
		public string strBakiye { get; set; }
		public string strAd { get; set; }
	}
}
