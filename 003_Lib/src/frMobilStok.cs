/*
 * Declares a dated row with quantity, price, source name and KdvDahil flag, and StokMobilModel,
 * which bundles one frUrun, one StokModel and a list of those rows.
 */
using System;
using System.Collections.Generic;
using Dapper;

namespace Lib
{
    public class SonAlisModel
    {
        public DateTime Tarih { get; set; }
        public decimal Miktar { get; set; }
        public decimal Fiyat { get; set; }
        public string Kaynak { get; set; }
        public bool KdvDahil { get; set; }
    }
    public class StokMobilModel
    {
        public frUrun Urun { get; set; }
        public StokModel StokDurum { get; set; }
        /// <summary>
        /// SonAlislar is null until assigned.
        /// </summary>
        public List<SonAlisModel> SonAlislar { get; set; }
    }
}
