/*
 * Runs PanelHandler in process. Each Send puts Fields into a query string, makes a fresh
 * HttpContext for it and keeps the HTML the handler wrote. It then rebuilds Fields from that
 * page's inputs, textareas and selects. Open starts from just the live block and a PO number.
 * Messages and GridKeys are read from the kept HTML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.Web;

namespace Ixlelin.Tests
{
    /// Posts to the start (PanelHandler) as a browser does: every field of the last page, plus the event a button sets.
    public class Browser
    {
        private readonly string _Db;

        public Browser(string cDb)
        {
            _Db = cDb;
        }

        public Dictionary<string, string> Fields { get; private set; } = new Dictionary<string, string>();
        public string Html { get; private set; } = "";

        public string this[string cName]
        {
            // Throws KeyNotFoundException when the last page rendered no field with that name.
            get { return Fields[cName]; }
            set { Fields[cName] = value; }
        }

        public List<string> Messages
        {
            get { return Regex.Matches(Html, "<li>(.*?)</li>").Cast<Match>().Select(m => HttpUtility.HtmlDecode(m.Groups[1].Value)).ToList(); }
        }

        public List<string> GridKeys
        {
            // Only rows whose first cell is PO followed by digits count, so header and empty rows
            // are skipped.
            get { return Regex.Matches(Html, "<tr[^>]*><td>(PO\\d+)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList(); }
        }

        public void Open(string cLiveBlock, string cPO_NO)
        {
            Fields = new Dictionary<string, string> { { "ZZLiveBlock", cLiveBlock }, { "ZZP.UID02808A.XPO_NO", cPO_NO } };
            Send();
        }

        /// A toolbar button, the lookup's Find, a grid row or a page link: the event and the view status after it.
        public void Post(string cEventArgs, string cEventStatus)
        {
            // Only the two event fields are overwritten; every other field is what the last page
            // rendered, plus anything set through the indexer.
            Fields["ZZEventArgs"] = cEventArgs;
            Fields["ZZEventStatus"] = cEventStatus;
            Send();
        }

        private void Send()
        {
            // This is set before every request because ZZGeneral.DbName reads IXLELIN_DB.
            Environment.SetEnvironmentVariable("IXLELIN_DB", _Db);
            // The fields travel in the URL query rather than in a form body, and
            // ZZGeneral.XRequest still finds them because it falls back to QueryString when Form
            // has no value.
            string cQuery = string.Join("&", Fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
            StringWriter objOutput = new StringWriter();
            HttpContext objContext = new HttpContext(new HttpRequest("UID02808B.axd", "http://127.0.0.1/UID02808B.axd", cQuery),
                new HttpResponse(objOutput));
            // This is needed because dbTab.Create and the one-argument ZZGeneral.XRequest read
            // HttpContext.Current and give nothing without it.
            HttpContext.Current = objContext;
            new PanelHandler().ProcessRequest(objContext);
            Html = objOutput.ToString();
            // Fields is replaced, so a field the new page does not render is dropped from the next
            // post.
            Fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input name=\"([^\"]*)\" value=\"([^\"]*)\""))
            {
                Fields[HttpUtility.HtmlDecode(m.Groups[1].Value)] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            }
            foreach (Match m in Regex.Matches(Html, "<textarea name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
            {
                Fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            }
            foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\">(.*?)</select>"))
            {
                Match mSelected = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
                // A select submits its option marked selected, or else its first option. If there
                // are no options, the failed match gives "".
                Fields[m.Groups[1].Value] = (mSelected.Success ? mSelected : Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"")).Groups[1].Value;
            }
        }
    }
}
