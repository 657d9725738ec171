/*
 * Collects the request's values whose names start with ZZP., reading the query string first and
 * then the form, so a posted value replaces a URL value of the same name. Callers read and write
 * these values by UID and key. setValue packs a VContexts into one value: each NAME=value part is
 * base64-encoded and the parts are joined by '|'. getVContexts reverses this through Spliter with
 * DecodeBase64 set.
 */
using System.Collections.Generic;
using System.Web;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// Values shared by the tabs of one window, kept across posts as hidden fields named "ZZP.UID.KEY".
    public class WebPanels
    {
        public const string PREFIX = "ZZP.";

        public Dictionary<string, string> Values { get; } = new Dictionary<string, string>();

        public void Load(HttpRequest objRequest)
        {
            foreach (System.Collections.Specialized.NameValueCollection objValues in new[] { objRequest.QueryString, objRequest.Form })
            {
                foreach (string cName in objValues.AllKeys)
                {
                    if (cName != null && cName.StartsWith(PREFIX))
                    {
                        // Form is walked after QueryString, so for a repeated name the posted
                        // value overwrites the URL one.
                        Values[cName] = objValues[cName];
                    }
                }
            }
        }

        public string this[string cUID_CODE, string cKey]
        {
            get
            {
                string cValue;
                // A missing key reads as "" instead of throwing; for example, UID "A" and key "B"
                // look up "ZZP.A.B".
                return Values.TryGetValue(PREFIX + cUID_CODE + "." + cKey, out cValue) ? cValue : "";
            }
            set { Values[PREFIX + cUID_CODE + "." + cKey] = value ?? ""; }
        }

        public void setValue(string cUID_CODE, string cKey, VContexts objValues)
        {
            List<string> objParts = new List<string>();
            foreach (string cName in objValues.Names)
            {
                // Each pair is encoded on its own, so a '|' inside a value cannot break the join.
                // On reading, Spliter cuts at the first '=', so names must not contain one.
                objParts.Add(ZZGeneral.Base64Encoder(cName + "=" + objValues[cName]));
            }
            this[cUID_CODE, cKey] = string.Join("|", objParts);
        }

        public VContexts getVContexts(string cUID_CODE, string cKey)
        {
            Spliter spValues = new Spliter(this[cUID_CODE, cKey]);
            spValues.DecodeBase64 = true;
            spValues.Split();
            VContexts objValues = new VContexts();
            foreach (string cName in spValues.Names)
            {
                objValues[cName] = spValues[cName];
            }
            return objValues;
        }
    }
}
