/*
 * Result envelope whose Data is typed object, so receivers must check or cast it.
 */
namespace Lib
{
    public class JsonTypeResult
    {
        public bool Result { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
