/*
 * Adds a text GonderimSaat, an Aktif flag and SubeId to Entity.
 */
using Dapper;

namespace Lib
{
    public class frGonderimSaat :Entity
    {
        public string GonderimSaat { get; set; }
        public bool Aktif { get; set; }
        public int SubeId { get; set; }
    }
}
