/*
 * Plain row, not derived from Entity, with a CariId, a SubeId and three decimal balances.
 */
namespace Lib
{
	public class frListCari
	{

		public int CariId { get; set; }
		public decimal Bakiye { get; set; }
		public decimal BorcBakiye { get; set; }
		public decimal AlacakBakiye { get; set; }
		public int SubeId { get; set; }

	}
}
