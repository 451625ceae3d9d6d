/*
 * Two Entity-derived types, Ay and VergiTipi, each with one string property.
 */
namespace Lib
{
	public class Ay : Entity
	{

		public string Ad { get; set; }

	}
	public class VergiTipi : Entity
	{

		public string Tip { get; set; }

	}
}
