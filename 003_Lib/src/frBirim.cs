/*
 * Entity-derived type with two name strings and an Aktif flag.
 */
namespace Lib
{
	public class frBirim : Entity
	{

		public string Birim { get; set; }
		public bool Aktif { get; set; }
		public string BirimEng { get; set; }

	}
}
