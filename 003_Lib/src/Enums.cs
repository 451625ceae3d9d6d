namespace Lib
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class Enums
    { 
    }
}
