/*
 * Holds a form field's settings and writes it as HTML. Subclasses change the input type, or
 * replace the markup with a textarea, checkbox or span. RenderInput takes whether the field is
 * editable plus extra attribute text. Name and Text are encoded, while cExtra is written as given,
 * so callers pass ready attribute markup starting with a space.
 */
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.UI
{
    /// Base of the form's controls; a text input unless a control renders otherwise.
    public class AComponent
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Caption { get; set; } = "";
        /// <summary>
        /// Sets both maxlength and the visible size of the base input; 0 leaves both out.
        /// </summary>
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        /// The view statuses in which the field is editable ("ADDNEW,UPDATE"); "HIDDEN"; "" for display only.
        public string STATUS_CODE { get; set; } = "";
        public bool Compulsory { get; set; }
        public int COLSPAN { get; set; } = 1;
        public int ROWSPAN { get; set; } = 1;
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        public string OnBlurEvents { get; set; } = "";
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; } = "";
        public string Title { get; set; } = "";

        /// <summary>
        /// Subclasses override only this to change the type attribute.
        /// </summary>
        protected virtual string InputType
        {
            get { return "text"; }
        }

        /// The field's input: editable, or read-only but still posted.
        public virtual void RenderInput(HtmlTextWriter objWriter, bool bEditable, string cExtra)
        {
            // Length 10 gives size 12 and Length 60 is capped at size 44. A non-editable field is
            // readonly, which browsers still submit, unlike disabled.
            objWriter.Write("<input name=\"" + Encode(Name) + "\" value=\"" + Encode(Text) + "\" type=\"" + InputType + "\""
                + (Length > 0 ? " maxlength=\"" + Length + "\" size=\"" + System.Math.Min(Length + 2, 44) + "\"" : "")
                + (bEditable ? "" : " readonly") + cExtra + " />");
        }

        public static string Encode(string cText)
        {
            // Null becomes "". Quotes, ampersands and < are escaped so a value cannot close the
            // attribute.
            return HttpUtility.HtmlAttributeEncode(cText ?? "");
        }
    }

    /// <summary>
    /// WebTextBox, WebDigitBox and WebFloatBox add nothing, so all three render as plain text
    /// inputs.
    /// </summary>
    public class WebTextBox : AComponent
    {
    }

    public class WebDigitBox : AComponent
    {
    }

    public class WebFloatBox : AComponent
    {
    }

    public class WebDateBox : AComponent
    {
        /// <summary>
        /// An HTML date input, whose value the browser posts as yyyy-mm-dd.
        /// </summary>
        protected override string InputType
        {
            get { return "date"; }
        }
    }

    public class WebHideBox : AComponent
    {
        protected override string InputType
        {
            // Posted but not shown; readonly has no effect on it.
            get { return "hidden"; }
        }
    }

    public class WebMemoBox : AComponent
    {
        public override void RenderInput(HtmlTextWriter objWriter, bool bEditable, string cExtra)
        {
            // Text is element content here, so it uses HtmlEncode. The size is fixed at 2 rows by
            // 60 columns, and Length is ignored.
            objWriter.Write("<textarea name=\"" + Encode(Name) + "\" rows=\"2\" cols=\"60\"" + (bEditable ? "" : " readonly") + cExtra + ">"
                + HttpUtility.HtmlEncode(Text ?? "") + "</textarea>");
        }
    }

    public class WebCheckBox : AComponent
    {
        public override void RenderInput(HtmlTextWriter objWriter, bool bEditable, string cExtra)
        {
            // Posts Y only when checked; an unchecked box posts nothing. Checkboxes ignore
            // readonly, so a non-editable box cancels the click instead.
            objWriter.Write("<input name=\"" + Encode(Name) + "\" value=\"Y\" type=\"checkbox\"" + (VContexts.IsTrue(Text) ? " checked" : "")
                + (bEditable ? "" : " onclick=\"return false\"") + cExtra + " />");
        }
    }

    /// A caption: shows its text, posts nothing.
    public class WebCaption : AComponent
    {
        public override void RenderInput(HtmlTextWriter objWriter, bool bEditable, string cExtra)
        {
            // bEditable and cExtra are ignored. Name goes into the id, since a span has no posted
            // name.
            objWriter.Write("<span id=\"" + Encode(Name) + "\">" + HttpUtility.HtmlEncode(Text ?? "") + "</span>");
        }
    }
}
