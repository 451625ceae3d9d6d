/*
 * Carries a call's outcome as a Status flag, Message, Response text and SunucuVersiyon number.
 */
namespace Lib
{
    public class ApiResult
    {
        public bool Status { get; set; }
        public string Message { get; set; }
        public string Response { get; set; }
        public int SunucuVersiyon { get; set; }
    }
}
