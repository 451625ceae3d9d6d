namespace Lib
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class Enums
    { 
    }

    public enum FontTipi { Digital, Roboto, HollanSerif }

    /// <summary>
    /// Written to frKullaniciLog by name (ToString), so only the names matter.
    /// </summary>
    public enum Islem { Ekle, Sil, Silme, Guncelle, Güncelle, Duzenleme, GuncellemeIlkDeger }

    /// <summary>
    /// Cash is OdemeTipiId 0; any other payment type counts as card.
    /// </summary>
    public enum SatisOdemeTuru { Nakit = 0, KrediKarti = 1 }

    /// <summary>
    /// Where a sale was made, as the hall type (frSalon.Tip) of its table; a counter sale has none.
    /// </summary>
    public enum SatisOdemeYeri { Tezgah = 0, Masa = 1, Paket = 2 }

    /// <summary>
    /// frKasaHareket.FisTipiId 1 is an expense; transfers are built in memory with a type that no
    /// stored movement uses.
    /// </summary>
    public enum KasaHareketTipi { Masraf = 1, VirmanHareket = 12 }

    /// <summary>
    /// frCari.Tip: 5 is a bank or payment account, 7 a branch.
    /// </summary>
    public enum CariTipi { Banka = 5, Sube = 7, Personel = 8 }

    public enum CekEkstreTip { AlinanPortfoy, AlinanCiro, AlinanCiroEdilen, AlinanCiroEdilenForAlinan, VerilenCiroEdilen, VerilenOdenenCekForBanka }

    /// <summary>
    /// Printer roles; the name is the registry value under Yazici that holds the printer.
    /// </summary>
    public enum Yazici { Pos, PosFisi, Fatura, AFFatura, Barkod }
}
