/*
 * Adds SubeId, CariId and two decimal opening amounts, AcilisBorc and AcilisAlacak, to Entity.
 */
using Dapper;

namespace Lib
{
    public class frAcilisBakiye : Entity
    {
        public int SubeId { get; set; }
        public int CariId { get; set; }
        public decimal AcilisBorc { get; set; }
        public decimal AcilisAlacak { get; set; }
    }
}
