/*
 * Two shapes for an int Kuver tied to a FisNo, Garson and SalonMasa. ZKuver is a plain class with
 * its own Id, SubeId, BolgeNo and typed Tarih. frZKuverMobil is an Entity row that adds Bas, Bit,
 * FirmaId, Aciklama and a text copy of Tarih.
 */
using System;
using static Lib.StringE;
namespace Lib
{
    public class ZKuver
    {
        public int Id { get; set; }
        public int SubeId { get; set; }
        public int FisNo { get; set; }
        public int Kuver { get; set; }
        public int BolgeNo { get; set; }
        public DateTime Tarih { get; set; }
        public string Garson { get; set; }
        public string SalonMasa { get; set; }
    }

    public class frZKuverMobil : Entity
    {
        public DateTime Bas { get; set; }
        public DateTime Bit { get; set; }
        public int FirmaId { get; set; }
        public DateTime Tarih { get; set; }
        public int FisNo { get; set; }
        public int Kuver { get; set; }
        public string Garson { get; set; }
        public string SalonMasa { get; set; }
        public string Aciklama { get; set; }
        public string strTarih { get; set; }
    }
}
