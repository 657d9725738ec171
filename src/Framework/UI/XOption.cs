using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// A panel's options; this panel names it and uses none.
    public class XOption
    {
        /// <summary>
        /// Starts empty, never null; Trans stays null until set.
        /// </summary>
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
    }
}
