using System.Collections.Generic;
using System.Web;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// The page's status values: read from the request, and written back as hidden fields by Window so the next post carries them.
    public class XStatus
    {
        private HttpRequest _Request;

        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public void OnInit(HttpContext objHttpContext)
        {
            _Request = objHttpContext.Request;
        }

        public string this[string cName]
        {
            get
            {
                if (!Values.ContainsKey(cName))
                {
                    Values[cName] = _Request == null ? "" : ZZGeneral.XRequest(_Request, cName) ?? "";
                }
                return Values[cName];
            }
            set { Values[cName] = value ?? ""; }
        }
    }
}
