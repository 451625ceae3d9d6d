/*
 * Holds Bakiye both as a decimal and as the BakiyeStr text, with Yuzde and YuzdeStr also kept as
 * strings.
 */
namespace Lib
{
	public class MobilVarlik
	{

		public int Sira { get; set; }
		public string icon { get; set; }
		public string Ad { get; set; }
		public string BakiyeStr { get; set; }
		public string Yuzde { get; set; }
		public string YuzdeStr { get; set; }
		public decimal Bakiye { get; set; }

	}
}
