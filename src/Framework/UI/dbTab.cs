using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// The tabs of a window: Create gives the panel values they share, as the request carries them.
    public class dbTab
    {
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; } = new WebPanels();

        public void Create()
        {
            Panels = new WebPanels();
            if (HttpContext.Current != null)
            {
                Panels.Load(HttpContext.Current.Request);
            }
        }
    }
}
