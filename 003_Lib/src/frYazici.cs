/*
 * Entity-derived type with a YaziciAdi, an Aktif flag and a YaziciYolu string.
 */
namespace Lib
{
    public class frYazici : Entity
    {
        public string YaziciAdi { get; set; }
        public bool Aktif { get; set; }
        public string YaziciYolu { get; set; }
    }
}
