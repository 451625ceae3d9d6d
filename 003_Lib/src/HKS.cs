/*
 * Provides one Test method, which returns an empty string.
 */
using RestSharp;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Lib
{
    public class HKS
    {
        public static string Test()
        {

            return "";
        }
    }
}
