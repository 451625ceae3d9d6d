/*
 * Opens a cash drawer in one of two ways, chosen by Ayar.CekmecePort. When the setting is "YZC"
 * and a POS printer is configured, Ac(path) starts kasaac.exe from the given folder. When the
 * setting starts with "COM", Ac() opens that serial port at 9600 baud, 8 data bits, no parity and
 * one stop bit, writes one byte and closes the port again. Failures are written with
 * Log.YazTeraziTxt and reported as false.
 */
using System;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Lib
{
    public class Cekmece
    {
        public static SerialPort mySerialPort;
        /// <summary>
        /// Returns true as soon as the process has been started, without waiting for it to finish.
        /// Any other port setting or an empty PosYazici gives false.
        /// </summary>
        public static bool Ac(string path)
        {
            try
            {
                if (Ayar.CekmecePort == "YZC")
                {
                    if (Ayar.PosYazici != "")
                    {
                        System.Diagnostics.Process.Start(path + "\\kasaac.exe");
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTeraziTxt("cekmeceAc - " + ex.Message.ToString());
                return false;
            }
        }
        public static bool Ac()
        {
            try
            {
                if (!Ayar.CekmecePort.StartsWith("COM")) { return false; }
                // The shared port from an earlier call is released before a new one is created on
                // the same name.
                if (mySerialPort != null && mySerialPort.IsOpen) mySerialPort.Close();
                if (mySerialPort != null) mySerialPort.Dispose();
                mySerialPort = new SerialPort(Ayar.CekmecePort);
                mySerialPort.BaudRate = 9600;
                mySerialPort.ReadBufferSize = 9600;
                mySerialPort.Parity = Parity.None;
                mySerialPort.StopBits = StopBits.One;
                mySerialPort.DataBits = 8;
                mySerialPort.Handshake = Handshake.None;
                mySerialPort.Open();
                // A single byte is written and the port is closed at once, so each call opens its
                // own connection.
                mySerialPort.Write(new byte[] { 27 }, 0, 1);
                mySerialPort.Close();
                mySerialPort.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTeraziTxt("cekmeceAc - " + ex.Message.ToString());
                cekmeceKapat();
                return false;
            }
        }
        /// <summary>
        /// Closes and disposes the shared port only when it is still open; Ac() calls it after a
        /// failure.
        /// </summary>
        private static bool cekmeceKapat()
        {
            try
            {
                if (mySerialPort.IsOpen)
                {
                    mySerialPort.Close();
                    mySerialPort.Dispose();
                }
                return true;
            }
            catch (Exception ex)
            {
                Lib.Log.YazTeraziTxt("cekmeceKapat - " + ex.Message.ToString());
                return false;
            }
        }
    }
}
