/*
 * Entity-derived row with the same members as MobilVarlik plus a FirmaId, holding Bakiye both as a
 * decimal and as BakiyeStr text.
 */
namespace Lib
{
	public class frListVarliklar : Entity
	{
		public int FirmaId { get; set; }
		public int Sira { get; set; }
		public string icon { get; set; }
		public string Ad { get; set; }
		public string BakiyeStr { get; set; }
		public string Yuzde { get; set; }
		public string YuzdeStr { get; set; }
		public decimal Bakiye { get; set; }
	}
}
