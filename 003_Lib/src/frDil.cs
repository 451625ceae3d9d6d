/*
 * Entity-derived pair of a Dil name and a CultureCode string.
 */
namespace Lib
{
	public class frDil : Entity
	{

		public string Dil { get; set; }
		public string CultureCode { get; set; }

	}
}
