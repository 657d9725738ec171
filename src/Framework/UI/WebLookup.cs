/*
 * Writes the lookup bar. It holds XWebOption's column choice and a text box whose Enter key and
 * button both submit RETRIEVE;LOOKUP in VIEW status. A datalist of suggestions comes from the
 * ZZUGET row's ACTIVE_FIELD, a TABLE.COLUMN, through the static Values.
 */
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;

namespace Ixlelin.Framework.UI
{
    /// The lookup bar: the column choice (XWebOption) and the text to find; UGET_CODE names the values it offers (ZZUGET).
    public class WebLookup
    {
        public string Name { get; set; } = "Txt_Quick_Data";
        public string UGET_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public WebOption XWebOption { get; set; } = new WebOption();
        public string Text { get; set; } = "";

        public void Render(HtmlTextWriter objWriter, string cFind)
        {
            XWebOption.Render(objWriter);
            // Read on every render. Its ACTIVE_FIELD names the column whose values fill the
            // datalist.
            string cField = VContexts.QueryFirst(Trans, "SELECT ACTIVE_FIELD FROM ZZUGET WHERE UGET_CODE = " + VContexts.Quote(UGET_CODE))
                .getValue("ACTIVE_FIELD");
            // The list attribute ties the box to the datalist that Values writes under the same
            // dl_ id.
            objWriter.Write(" <input name=\"" + AComponent.Encode(Name) + "\" value=\"" + AComponent.Encode(Text) + "\" type=\"text\" list=\"dl_"
                + Name + "\" onkeydown=\"if (event.key == 'Enter') ZZSubmit('RETRIEVE;LOOKUP', 'VIEW');\" />");
            Values(objWriter, Trans, "dl_" + Name, cField);
            objWriter.Write(" <button type=\"button\" onclick=\"ZZSubmit('RETRIEVE;LOOKUP', 'VIEW')\">" + AComponent.Encode(cFind) + "</button>");
        }

        /// A datalist of the values of a TABLE.COLUMN.
        public static void Values(HtmlTextWriter objWriter, StreamContext objTrans, string cId, string cField)
        {
            // Without a dot, no table can be named, so no datalist is written.
            if (cField.IndexOf('.') < 0)
            {
                return;
            }
            objWriter.Write("<datalist id=\"" + AComponent.Encode(cId) + "\">");
            // The table is the part before the first dot. For example, PARTBLM.ITEM_NO lists
            // distinct ITEM_NO values from "PARTBLM", sorted, at most 500.
            foreach (VContexts objRow in VContexts.Query(objTrans, "SELECT DISTINCT " + ZZQLite.Column(cField) + " AS V FROM "
                + ZZQLite.Column(cField.Substring(0, cField.IndexOf('.'))) + " ORDER BY 1 LIMIT 500"))
            {
                objWriter.Write("<option value=\"" + AComponent.Encode(objRow.getValue("V")) + "\"></option>");
            }
            objWriter.Write("</datalist>");
        }
    }
}
