using System.Web;
using System.Web.UI;
using Ixlelin.UserPanel;

namespace Ixlelin.Web
{
    /// The start: what the framework's host does for a request of the PO detail panel.
    public class PanelHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            UID02808BUI objAction = new UID02808BUI();
            objAction.OnInit(objHttpContext);
            objAction.Process();
            objHttpContext.Response.ContentType = "text/html";
            HtmlTextWriter objWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            objAction.Render(objWriter);
            objWriter.Flush();
        }
    }
}
