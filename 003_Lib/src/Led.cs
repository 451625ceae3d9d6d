/*
 * Drives a serial line display on the port named by Ayar.SatirLedPort through one shared static
 * SerialPort. Yaz is the only method that opens the port: it closes any earlier session, opens at
 * 2400 baud, writes a fixed prefix, the text and a closing byte, then closes again. Temizle,
 * totalYaz and ikonTemile write to the port as it stands, so they succeed only while it is open.
 * Every method logs a failure and returns false instead of throwing.
 */
using System;
using System.IO.Ports;
using System.Reflection;

namespace Lib
{
    public class Led
    {
        /// <summary>
        /// Created once on first use of the class, so later changes to Ayar.SatirLedPort do not
        /// change this port's name.
        /// </summary>
        public static SerialPort ledPort = new SerialPort(Ayar.SatirLedPort);
        public static bool Temizle()
        {
            try
            {
                // Sends the same three-byte prefix as Yaz, then fifteen 0x20 bytes and the 0x0D
                // byte that Yaz also ends with.
                ledPort.Write(new byte[] { 0x1B }, 0, 1);
                ledPort.Write(new byte[] { 0x51 }, 0, 1);
                ledPort.Write(new byte[] { 0x41 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x20 }, 0, 1);
                ledPort.Write(new byte[] { 0x0d }, 0, 1);
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTxt(MethodBase.GetCurrentMethod().DeclaringType.Name + " " + MethodBase.GetCurrentMethod().Name + " " + ex.Message.ToString());

                return false;
            }
        }
        /// <summary>
        /// Returns true both after closing and when the port was already closed; only an error from
        /// Close yields false.
        /// </summary>
        public static bool Kapat()
        {
            try
            {
                if (ledPort.IsOpen)
                {
                    ledPort.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTxt(MethodBase.GetCurrentMethod().DeclaringType.Name + " " + MethodBase.GetCurrentMethod().Name + " " + ex.Message.ToString());
                return false;
            }
        }
        public static bool Yaz(string metin)
        {
            try
            {
                // The name must start with uppercase COM; any other value returns false without
                // touching the port, and a null name throws into the catch.
                if (!Ayar.SatirLedPort.StartsWith("COM"))
                {
                    return false;
                }
                // Closing first lets Open succeed even if an earlier call left the port open, and
                // BaudRate is set while the port is closed.
                Kapat();
                ledPort.BaudRate = 2400;
                ledPort.Open();
                var c = metin.ToCharArray();
                ledPort.Write(new byte[] { 0x1B }, 0, 1);
                ledPort.Write(new byte[] { 0x51 }, 0, 1);
                ledPort.Write(new byte[] { 0x41 }, 0, 1);

                for (var i = 0; i < c.Length; i++)
                {
                    // Each character is written as a string, so the port's Encoding setting
                    // converts it one character at a time.
                    ledPort.Write(c[i].ToString());
                }
                ledPort.Write(new byte[] { 0x0d }, 0, 1);
                // Closing after every message leaves the port closed for the byte-only methods
                // until something opens it again.
                Kapat();
                return true;

            }
            catch (Exception ex)
            {
                Log.YazTxt(MethodBase.GetCurrentMethod().DeclaringType.Name + " " + MethodBase.GetCurrentMethod().Name + " " + ex.Message.ToString());
                return false;
            }
        }
        public static bool totalYaz()
        {
            try
            {
                // Needs an open port; on a closed port Write throws, the catch logs it and the
                // method returns false.
                ledPort.Write(new byte[] { 0x0C }, 0, 1);
                ledPort.Write(new byte[] { 0x1B }, 0, 1);
                ledPort.Write(new byte[] { 0x73 }, 0, 1);
                ledPort.Write(new byte[] { 0x32 }, 0, 1);
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTxt(MethodBase.GetCurrentMethod().DeclaringType.Name + " " + MethodBase.GetCurrentMethod().Name + " " + ex.Message.ToString());
                return false;
            }
        }
        public static bool ikonTemile()
        {
            try
            {
                ledPort.Write(new byte[] { 0x1B }, 0, 1);
                ledPort.Write(new byte[] { 0x73 }, 0, 1);
                ledPort.Write(new byte[] { 0x30 }, 0, 1);
                return true;
            }
            catch (Exception ex)
            {
                Log.YazTxt(MethodBase.GetCurrentMethod().DeclaringType.Name + " " + MethodBase.GetCurrentMethod().Name + " " + ex.Message.ToString());
                return false;
            }
        }
    }
}
