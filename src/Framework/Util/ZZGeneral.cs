using System;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
    public static class ZZGeneral
    {
        /// The database file: the IXLELIN_DB setting of the environment.
        public static string DbName()
        {
            return Environment.GetEnvironmentVariable("IXLELIN_DB") ?? "";
        }

        /// A value of the current request (posted form first, then the URL), "" if none.
        public static string XRequest(string cName)
        {
            HttpContext objContext = HttpContext.Current;
            return objContext == null ? "" : XRequest(objContext.Request, cName) ?? "";
        }

        /// A value of a request (posted form first, then the URL), null if none.
        public static string XRequest(HttpRequest objRequest, string cName)
        {
            return objRequest.Form[cName] ?? objRequest.QueryString[cName];
        }

        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }
    }
}
