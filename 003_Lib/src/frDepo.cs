/*
 * Entity-derived type with a DepoAdi string, an Aktif flag and an int Tip.
 */
namespace Lib
{
	public class frDepo : Entity
	{

		public string DepoAdi { get; set; }
		public bool Aktif { get; set; }
		public int Tip { get; set; }

	}
}
