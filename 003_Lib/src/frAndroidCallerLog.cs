/*
 * An Entity record of one Telefon for a FirmaId, with its Tarih and the Aktif and Alindi flags.
 */
using System;

namespace Lib
{
    public class frAndroidCallerLog : Entity
    {
        public bool Aktif { get; set; }
        public DateTime Tarih { get; set; }
        public int FirmaId { get; set; }
        public string Telefon { get; set; }
        public bool Alindi { get; set; }

    }
}
