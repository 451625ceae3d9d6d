/*
 * Pairs a KategoriId with a byte array Resim, null until assigned.
 */
namespace Lib
{
	public class frKategoriResim : Entity
	{
		public int KategoriId { get; set; }
		public byte[] Resim { get; set; }
	}
}
