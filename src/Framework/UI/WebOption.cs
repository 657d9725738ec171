/*
 * Renders a choice among value and label pairs. It is a select with the posted Text preselected,
 * or, when STATUS_CODE is HIDDEN, a hidden field holding the first value. Options keep the order
 * in which Add gives them.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// The lookup bar's column choice; Text is the posted choice.
    public class WebOption
    {
        public string Name { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public string Text { get; set; } = "";
        /// <summary>
        /// Keys are the posted values, and values are the shown labels. Duplicates are kept as
        /// separate options.
        /// </summary>
        public List<KeyValuePair<string, string>> Options { get; } = new List<KeyValuePair<string, string>>();

        public void Add(string cValue, string cText)
        {
            Options.Add(new KeyValuePair<string, string>(cValue, cText));
        }

        /// A select of the choices, or for HIDDEN a hidden field with the first choice.
        public void Render(HtmlTextWriter objWriter)
        {
            if (STATUS_CODE == "HIDDEN")
            {
                // With no options the hidden field posts "". The posted Text plays no part here.
                objWriter.Write("<input name=\"" + AComponent.Encode(Name) + "\" value=\"" + AComponent.Encode(Options.Count > 0 ? Options[0].Key : "")
                    + "\" type=\"hidden\" />");
                return;
            }
            objWriter.Write("<select name=\"" + AComponent.Encode(Name) + "\">");
            foreach (KeyValuePair<string, string> objOption in Options)
            {
                // Keys are compared exactly to Text. When none matches, nothing is marked and the
                // browser shows the first option.
                objWriter.Write("<option value=\"" + AComponent.Encode(objOption.Key) + "\"" + (objOption.Key == Text ? " selected" : "") + ">"
                    + HttpUtility.HtmlEncode(objOption.Value) + "</option>");
            }
            objWriter.Write("</select>");
        }
    }
}
