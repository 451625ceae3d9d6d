/*
 * Adds Kullanici, Parola and an Aktif flag to Entity.
 */
using Dapper;

namespace Lib
{
    public class frLisansKullanici : Entity
    {
        public string Kullanici { get; set; }
        public string Parola { get; set; }
        public bool Aktif { get; set; }
    }
}
