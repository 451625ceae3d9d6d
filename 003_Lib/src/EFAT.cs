/*
 * Declares an empty class whose only member is a constructor that does nothing.
 */
namespace Lib
{
    public class EFAT
    {
        public EFAT()
        {
        }
    }
}
