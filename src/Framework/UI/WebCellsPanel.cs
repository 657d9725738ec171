/*
 * Runs a stored statement through ZZSQLStatement, applies the queued filters, loads the rows into
 * Data and renders one page as an HTML table with a pager. Calls go in order: OnInit takes the
 * posted page into VIEW_STATUS, the Add…WhereClause calls queue filters, Process loads, and Render
 * writes. For each row, the key columns ZZCOLUMN detects are Base64-encoded into PK_DATA. Render
 * puts Data.PKs[i] into each row's ZZPick call.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// The grid: the rows of a stored statement, filtered, PageSize rows a page (the page kept in VIEW_STATUS);
    /// a click on a row posts PICKUP with the row's PK data.
    public class WebCellsPanel
    {
        /// <summary>
        /// Filters wait here until Process applies them to the freshly loaded statement. They are
        /// never cleared, so a second Process applies them again.
        /// </summary>
        private List<Action<ZZQLite>> _Filters = new List<Action<ZZQLite>>();

        public string ZZMUKI_EDITION { get; set; } = "";
        public string Name { get; set; } = "Wxf";
        public string UID_CODE { get; set; } = "";
        public string USQL_CODE { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public bool IsRender { get; set; }
        public string DbName { get; set; } = "";
        /// <summary>
        /// Must be positive, because Render divides by it.
        /// </summary>
        public int PageSize { get; set; } = 15;
        public bool WxfLook_Up { get; set; }
        public VContexts VIEW_STATUS { get; set; } = new VContexts();
        public StreamContext Trans { get; set; }
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string Pointer_Value { get; set; } = "";
        public Wxf Data { get; private set; } = new Wxf();

        public void OnInit(HttpContext objHttpContext)
        {
            string cPage = ZZGeneral.XRequest(objHttpContext.Request, Name + "_PAGE");
            // Only a posted page overwrites VIEW_STATUS; otherwise the kept page stays.
            if (cPage != null)
            {
                VIEW_STATUS["PAGE"] = cPage;
            }
        }

        public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
        {
            // Joined as TABLE.COLUMN so that ZZQLite.Column quotes both parts.
            _Filters.Add(objQuery => objQuery.AddSimpleWhereClause(cTable + "." + cColumn, cValue));
        }

        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            _Filters.Add(objQuery => objQuery.AddXWhereClause(cMode, cColumns, cValue));
        }

        public void Process()
        {
            ZZSQLStatement objStatement = new ZZSQLStatement();
            objStatement.Trans = Trans;
            objStatement.UID_CODE = UID_CODE;
            objStatement.Process(USQL_CODE);
            ZZQLite objQuery = objStatement.oZZQLite;
            // Applied only now, because ZZSQLStatement.Process builds a new ZZQLite each time.
            _Filters.ForEach(objFilter => objFilter(objQuery));
            objQuery.Make();
            QueryRows objRows = new QueryRows(Trans);
            objRows.CommandText = objQuery.SQLStatement;
            objRows.Open();
            ZZCOLUMN objColumn = new ZZCOLUMN();
            objColumn.Trans = Trans;
            Data = new Wxf();
            Data.XDeclareStart();
            // Columns are declared in statement order before any row is added.
            objQuery.AttributeMappings.ForEach(Data.XDeclare);
            for (; !objRows.EOF; objRows.MoveNext())
            {
                Data.AddNew();
                List<string> objKeys = new List<string>();
                for (int i = 0; i < objQuery.AttributeMappings.Count; i++)
                {
                    AttributeMapping objMapping = objQuery.AttributeMappings[i];
                    // Values are read by position. Make builds the SELECT list from the same
                    // AttributeMappings, so index i is the same column in both.
                    Data[objMapping.Name] = objRows[i];
                    objColumn.getDefault(objMapping.TableName, objMapping.ColumnName);
                    if (objColumn.PK_COLUMN_BIT)
                    {
                        // Each key part is COLUMN=value, Base64-encoded, and the parts are joined
                        // with "|". PO_NO=A1 and SERIAL_NO=2 give two encoded strings separated by
                        // "|".
                        objKeys.Add(ZZGeneral.Base64Encoder(objMapping.ColumnName + "=" + objRows[i]));
                    }
                }
                Data.PK_DATA = string.Join("|", objKeys);
                Data.Update();
            }
            objRows.Close();
        }

        public void Render(HtmlTextWriter objWriter, ZZCaptions objCaptions)
        {
            if (!IsRender)
            {
                return;
            }
            // Ceiling division with at least one page: 31 rows at 15 a page give (31 + 14) / 15 =
            // 3, and 0 rows still give 1.
            int nPages = Math.Max(1, (Data.Rows.Count + PageSize - 1) / PageSize);
            // Clamped to the range 1 to nPages, so a kept page 5 of 3 shows page 3, and it is
            // written back for the next post.
            int nPage = Math.Min(Math.Max(1, VIEW_STATUS.getInteger("PAGE")), nPages);
            VIEW_STATUS["PAGE"] = nPage.ToString();
            // Rows and pager links react only when the view status, VIEW when empty, is listed in
            // STATUS_CODE. For example, "VIEW,UPDATE" with status "" is active.
            bool bActive = Array.IndexOf(STATUS_CODE.Split(','), VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE) >= 0;
            objWriter.Write("<table class=\"grid\"><tr>");
            // Header captions are looked up under UID_CODE with the key "lbl_" plus each column's
            // Name.
            Data.Columns.ForEach(objMapping => objWriter.Write("<th>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + objMapping.Name)) + "</th>"));
            objWriter.Write("</tr>");
            // Page 3 of 31 rows starts at index 30 and ends before min(45, 31), so it shows one
            // row.
            for (int i = (nPage - 1) * PageSize; i < Math.Min(nPage * PageSize, Data.Rows.Count); i++)
            {
                // The row whose key equals Pointer_Value is marked current.
                objWriter.Write("<tr" + (Data.PKs[i] == Pointer_Value ? " class=\"current\"" : "")
                    + (bActive ? " onclick=\"ZZPick('" + AComponent.Encode(Data.PKs[i]) + "')\"" : "") + ">");
                foreach (AttributeMapping objMapping in Data.Columns)
                {
                    objWriter.Write("<td>" + HttpUtility.HtmlEncode(Convert.ToString(Data.Rows[i][objMapping.Name])) + "</td>");
                }
                objWriter.Write("</tr>");
            }
            // The hidden NAME_PAGE field posts the page back for OnInit on the next request.
            objWriter.Write("</table><div class=\"pager\"><input name=\"" + Name + "_PAGE\" value=\"" + nPage + "\" type=\"hidden\" />");
            // Previous and next links appear only when the grid is active and that page exists;
            // the "n / total" text always shows.
            if (bActive && nPage > 1)
            {
                objWriter.Write("<a href=\"#\" onclick=\"ZZPage(" + (nPage - 1) + ")\">&lt;</a> ");
            }
            objWriter.Write(nPage + " / " + nPages);
            if (bActive && nPage < nPages)
            {
                objWriter.Write(" <a href=\"#\" onclick=\"ZZPage(" + (nPage + 1) + ")\">&gt;</a>");
            }
            objWriter.Write("</div>");
        }
    }
}
