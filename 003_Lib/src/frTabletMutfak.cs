/*
 * Adds no members, so it carries exactly what MutfakFisModel defines under another type name.
 */
namespace Lib
{
	public class frTabletMutfak : MutfakFisModel
	{
	}
}
