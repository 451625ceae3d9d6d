/*
 * Row of strings plus an int Sira; Bakiye and Tarih are held as text, not as numbers or dates.
 */
namespace Lib
{
	public class MobilCariHareket
	{

		public int Sira { get; set; }
		public string Aciklama { get; set; }
		public string BA { get; set; }
		public string Bakiye { get; set; }
		public string Tarih { get; set; }
		public string renk { get; set; }

	}
}
