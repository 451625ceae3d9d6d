/*
 * Pairs a UrunId with a byte array Resim that stays null until assigned.
 */
namespace Lib
{
	public class frUrunResim : Entity
	{
		public int UrunId { get; set; }
		public byte[] Resim { get; set; }
	}
}
