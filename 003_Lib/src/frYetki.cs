/*
 * Entity-derived type with a single string, YetkiTipi.
 */
namespace Lib
{
	public class frYetki : Entity
	{
		public string YetkiTipi { get; set; }
	}
}
