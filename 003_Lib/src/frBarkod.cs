/*
 * Entity-derived pairing of a UrunId with one Barkod string.
 */
namespace Lib
{
	public class frBarkod : Entity
	{

		public int UrunId { get; set; }
		public string Barkod { get; set; }

	}
}
