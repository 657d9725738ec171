using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// Loads the buttons of the sets in BTNS_CODE (";"-separated) of one class, leaving out those that need another DATA_STATUS_CODE.
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string BTN_CLASS_CODE { get; set; } = "";
        public string DATA_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public WebBTNS XWebBTNS { get; private set; } = new WebBTNS();

        public void Process()
        {
            XWebBTNS = new WebBTNS();
            foreach (string cSet in BTNS_CODE.Split(';'))
            {
                foreach (VContexts objButton in VContexts.Query(Trans, "SELECT * FROM ZZBUTTON WHERE BTNS_CODE = " + VContexts.Quote(cSet)
                    + " AND BTN_CLASS_CODE = " + VContexts.Quote(BTN_CLASS_CODE) + " ORDER BY ORDINAL"))
                {
                    if (objButton.getValue("DATA_STATUS") == "" || objButton.getValue("DATA_STATUS") == DATA_STATUS_CODE)
                    {
                        XWebBTNS.Buttons.Add(objButton);
                    }
                }
            }
        }
    }

    /// The posting buttons of a panel's toolbar (class POST).
    public class dbToolbar : ZZBTNS
    {
        public dbToolbar()
        {
            BTN_CLASS_CODE = "POST";
        }
    }

    /// A set of toolbar buttons (ZZBUTTON rows).
    public class WebBTNS
    {
        public List<VContexts> Buttons { get; } = new List<VContexts>();
    }
}
