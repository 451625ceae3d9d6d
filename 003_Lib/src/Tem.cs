/*
 * Reads weights from a scale on a serial port and keeps the latest one as text in Oku. Dinle
 * checks that the configured port name begins with "COM", then teraziDinle configures the shared
 * static port, hooks DataReceivedHandler and opens it. Each received line is read by the handler
 * and, while devam and okuyalim are both true, passed to Dinledim, which parses it by the
 * configured scale model. Negative readings are stored as "0.000", and lines that match no rule
 * leave Oku as it was.
 */
namespace Lib
{
    using System;
    using System.IO.Ports;

    public class Tem
    {
        /// <summary>
        /// Created when the class is first used, so it takes the port name Ayar.TeraziPort holds at
        /// that moment.
        /// </summary>
        public static SerialPort mySerialPort = new SerialPort(Ayar.TeraziPort);
        public static string Oku { get; set; }
        public static decimal Dara { get; set; }
        public static decimal TartimTutar { get; set; }
        /// <summary>
        /// okuyalim gates the handler while a line is being parsed; devam gates it as a whole and
        /// is cleared when opening the port fails.
        /// </summary>
        public static bool okuyalim = false;
        public static bool devam = false;

        public static bool Dinle()
        {
            try
            {
                if (Ayar.TeraziPort.StartsWith("COM"))
                {
                    // The flags are set and true is returned for any COM-prefixed name, whatever
                    // teraziDinle reports.
                    bool sonuc = teraziDinle();
                    okuyalim = true;
                    devam = true;
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                Log.YazTeraziTxt("Dinle - " + ex.Message.ToString());
                devam = false;
                return false;
            }
        }

        /// <summary>
        /// Each model block compares Ayar.TeraziModel exactly, so an unlisted model changes nothing
        /// yet still returns true. A line shorter than a fixed Substring offset throws, which the
        /// catch logs before returning false.
        /// </summary>
        private static bool Dinledim(string indata)
        {
            try
            {
                string deger = "";
                if (Ayar.TeraziModel == "TEM EGE NT")
                {
                    // A line must start with a sign and contain "kg"; the text before "kg" loses
                    // its signs and spaces, so "+  12.345 kg" gives "12.345", while a leading "-"
                    // stores "0.000".
                    if (indata.StartsWith("+") || indata.StartsWith("-"))
                    {
                        int trz = indata.IndexOf("kg");
                        if (trz != -1)
                        {
                            deger = indata.Substring(0, trz);
                            deger = deger.Replace("+", "").Replace("-", "").Trim();
                            if (indata.StartsWith("-"))
                                deger = "0.000";
                            Oku = deger;
                        }
                    }
                }

                if (Ayar.TeraziModel == "SELES")
                {
                    // The weight is the 7 characters from index 6; a "-" anywhere in the line, or
                    // a line without "kg", stores "0.000".
                    if (indata.Contains("kg"))
                    {
                        deger = indata.Substring(6, 7);
                        if (indata.Contains("-"))
                            deger = "0.000";
                        Oku = deger;
                    }
                    else
                    {
                        deger = "0.000";
                        Oku = deger;
                    }
                }

                if (Ayar.TeraziModel == "TEM TNT015")
                {
                    // Lines starting with "ST" supply the 6 characters from index 9; any other
                    // line stores "0.000".
                    if (indata.StartsWith("ST"))
                    {
                        deger = indata.Substring(9, 6);
                        Oku = deger;
                    }
                    else
                    {
                        deger = "0.000";
                        Oku = deger;
                    }
                }

                if (Ayar.TeraziModel == "WINTEC")
                {
                    // A line needs "WGT:", a "." and a "P"; any "-" then stores "0.000".
                    if (indata.StartsWith("WGT:"))
                    {
                        if (indata.Contains("."))
                        {
                            if (indata.Contains("P"))
                            {
                                if (indata.Contains("-"))
                                {
                                    deger = "0.000";
                                    Oku = deger;
                                }
                                else
                                {
                                    int ppos = indata.IndexOf("P");
                                    if (ppos != -1)
                                    {
                                        int npos = indata.IndexOf(":");
                                        if (npos != -1)
                                        {
                                            // Reading starts two characters past the first colon,
                                            // skipping it and one space, so "WGT: 12.345 P" takes
                                            // "12.345"; spaces are removed and the value is kept
                                            // only if it holds a decimal point.
                                            int spos = npos + 2;
                                            string temp = indata.Substring(spos, 6);
                                            if (temp.Contains("."))
                                            {
                                                string sdp = temp.Replace(" ", "").Trim();
                                                deger = sdp;
                                                Oku = deger;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (Ayar.TeraziModel == "CAS ER JR")
                {
                    // Lines that contain "FFF", lack "kg" or have 8 characters or fewer are only
                    // logged. Otherwise a "-" stores "0.000"; else the first character is dropped
                    // and "kg" and dashes removed, so "=  1.250kg" gives "1.250".
                    if (!indata.Contains("FFF"))
                    {
                        if (indata.Contains("kg"))
                        {
                            if (indata.Length > 8)
                            {
                                if (indata.Contains("-"))
                                {
                                    deger = "0.000";
                                    Oku = deger;
                                }
                                else
                                {
                                    string temp = indata.Substring(1, indata.Length - 1);
                                    temp = temp.Replace("kg", "").Replace("-","");
                                    temp = temp.Trim();
                                    deger = temp;
                                    Oku = deger;
                                }
                            }
                            else
                            {
                                Log.YazTeraziTxt("Cas indata < 8 : " + indata);
                            }
                        }
                        else
                        {
                            Log.YazTeraziTxt("Cas Kg içermiyor : " + indata);
                        }
                    }
                    else
                    {
                        Log.YazTeraziTxt("Cas Kg Sınırı Aşımı : " + indata);
                    }
                }

                if (Ayar.TeraziModel == "CAS ER JR ESKİ")
                {
                    // Same parsing as the block above, but the raw line and each step are logged,
                    // the skip check looks for "UFFF", and lines need only more than 5 characters.
                    Log.YazTeraziTxt(indata);
                    if (!indata.Contains("UFFF"))
                    {
                        if (indata.Contains("kg"))
                        {
                            if (indata.Length > 5)
                            {
                                if (indata.Contains("-"))
                                {
                                    deger = "0.000";
                                    Oku = deger;
                                }
                                else
                                {
                                    Log.YazTeraziTxt("ilk karakter silinecek : " + indata);
                                    string temp = indata.Substring(1, indata.Length - 1);
                                    Log.YazTeraziTxt("ilk karakter silindi : " + temp);
                                    temp = temp.Replace("kg", "").Replace("-", "");
                                    Log.YazTeraziTxt("kg silindi : " + temp);
                                    temp = temp.Trim();
                                    Log.YazTeraziTxt("temp : " + temp);
                                    deger = temp;
                                    Oku = deger;
                                }
                            }
                            else
                            {
                                Log.YazTeraziTxt("Cas indata < 8 : " + indata);
                            }
                        }
                        else
                        {
                            Log.YazTeraziTxt("Cas Kg içermiyor : " + indata);
                        }
                    }
                    else
                    {
                        Log.YazTeraziTxt("Cas Kg Sınırı Aşımı : " + indata);
                    }
                }

                // Both flags are set true after every call, in the catch as well, so one bad line
                // does not stop later readings.
                okuyalim = true;
                devam = true;
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTeraziTxt("Dinledim - " + ex.Message.ToString());
                okuyalim = true;
                devam = true;
                return false;
            }
        }

        static void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e)
        {
            // okuyalim is cleared while Dinledim runs, so an event raised on another thread during
            // parsing is skipped, leaving its data in the receive buffer.
            if (devam)
            {
                if (okuyalim)
                {
                    try
                    {
                        SerialPort sp = (SerialPort)sender;
                        // ReadLine blocks until the port's NewLine text arrives and returns one
                        // line without it.
                        string indata = sp.ReadLine();
                        okuyalim = false;
                        Dinledim(indata);
                        okuyalim = true;

                    }
                    catch (Exception ex)
                    {
                        // A read failure leaves okuyalim as it was and drops this event.
                        Log.YazTeraziTxt("DataReceivedHandler - " + ex.Message.ToString());
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the port only if it is open; failures are logged and reported as false.
        /// </summary>
        private static bool teraziKapat()
        {
            try
            {
                if (mySerialPort.IsOpen)
                {
                    mySerialPort.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTeraziTxt("teraziKapat - " + ex.Message.ToString());
                return false;
            }
        }

        private static bool teraziDinle()
        {
            try
            {
                if (!Ayar.TeraziPort.StartsWith("COM"))
                {
                    return false;
                }

                if (mySerialPort != null && mySerialPort.IsOpen) mySerialPort.Close();
                if (mySerialPort != null) mySerialPort.Dispose();
                
                // The scale link runs at 9600 baud, no parity, one stop bit, 8 data bits and no
                // flow control.
                mySerialPort.BaudRate = 9600;
                mySerialPort.Parity = Parity.None;
                mySerialPort.StopBits = StopBits.One;
                mySerialPort.DataBits = 8;
                mySerialPort.Handshake = Handshake.None;
                mySerialPort.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
                // Opening starts event delivery, so the handler is attached before this call.
                mySerialPort.Open();

                return true;
            }
            catch (Exception ex)
            {
                // On failure the port is closed and devam cleared, so the handler ignores any
                // further data.
                Log.YazTeraziTxt("teraziDinle - " + ex.Message.ToString());
                teraziKapat();
                devam = false;
                return false;
            }
        }

        
    }
}
