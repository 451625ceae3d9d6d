/*
 * Links a FirmaId to one ExpoId string as an Entity record.
 */
namespace Lib
{
    public class frApiPushBildirim : Entity
    {
        public int FirmaId { get; set; }
        public string ExpoId { get; set; }
    }
}
