namespace Ixlelin.Framework.UI
{
    /// Offers the values of ACTIVE_FIELD (TABLE.COLUMN) to pick from for a field.
    public class WebBrowser
    {
        public string UGET_CODE { get; set; } = "";
        public string Data_Viewer { get; set; } = "";
        public string ACTIVE_FIELD { get; set; } = "";
    }
}
