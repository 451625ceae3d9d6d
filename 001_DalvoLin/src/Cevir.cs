// The conversions 001 calls Cevir are Lib.Format's (StringToDecimal, StringToInt, StringToByteArray).
global using Cevir = Lib.Format;
