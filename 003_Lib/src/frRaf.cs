/*
 * Entity-derived type with a RafAdi string and an Aktif flag.
 */
namespace Lib
{
	public class frRaf : Entity
	{

		public string RafAdi { get; set; }
		public bool Aktif { get; set; }

	}
}
