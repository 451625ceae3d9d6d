/*
 * Entity-derived record whose int Tip and string TipAciklama are set separately and not kept in
 * step here.
 */
namespace Lib
{
    public class frSalon:Entity
    {
        public string Salon { get; set; }
        public int Tip { get; set; }
        public int SiraNo { get; set; }
        public int SubeId { get; set; }
        public bool Gon { get; set; }
        public string TipAciklama { get; set; }
    }
}
