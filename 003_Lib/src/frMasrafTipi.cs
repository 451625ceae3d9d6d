/*
 * Entity-derived pair of a MasrafTipi string and an Aktif flag that defaults to false.
 */
namespace Lib
{
    public class frMasrafTipi : Entity
    {
        public string MasrafTipi { get; set; }
        public bool Aktif { get; set; }
    }
}
