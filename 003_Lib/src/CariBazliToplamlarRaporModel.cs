/*
 * Groups a list of CariSatisRaporuModel rows with a start and end date; Liste is null until a
 * caller assigns it.
 */
using System;
using System.Collections.Generic;
using Dapper;
namespace Lib
{
    public class CariBazliToplamlarRaporModel
    {
        public List<CariSatisRaporuModel> Liste { get; set; }
        public DateTime Baslangic { get; set; }
        public DateTime Bitis { get; set; }
    }
}
