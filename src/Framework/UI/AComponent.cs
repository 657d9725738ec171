namespace Ixlelin.Framework.UI
{
    /// Base of the form's controls.
    public class AComponent
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Caption { get; set; } = "";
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
    }
}
