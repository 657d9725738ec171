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
            if (objContext == null)
            {
                return "";
            }
            return objContext.Request.Form[cName] ?? objContext.Request.QueryString[cName] ?? "";
        }

        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }
    }
}
