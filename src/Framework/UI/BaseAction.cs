/*
 * Turns the posted event into a call on one overridable handler. Every handler here is empty, so a
 * subclass overrides the ones its panel needs. OnInit and Render are hooks with no work of their
 * own.
 */
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// Base of a panel's action: Process runs the event the page posted in ZZEventArgs ("EVENT" or "RETRIEVE;CODE").
    public class BaseAction
    {
        public string DbName { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string ZZVIEW_STATUS_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }

        public virtual void OnRetrieve(string cDefined_Code)
        {
        }

        public virtual void OnDefault()
        {
        }

        public virtual void OnUpdate()
        {
        }

        public virtual void OnAddNew()
        {
        }

        public virtual void OnDelete()
        {
        }

        public virtual void OnUserDef(string cAction_Code, string cDefined_Code)
        {
        }

        public virtual void Process()
        {
            // Splits only at the first ";", so "RETRIEVE;A;B" gives code "A;B". A null argument
            // counts as empty.
            string[] cArgs = (ZZEventArgs ?? "").Split(new[] { ';' }, 2);
            string cCode = cArgs.Length > 1 ? cArgs[1] : "";
            switch (cArgs[0])
            {
                // An empty event retrieves with the code ACTIVETAB.
                case "":
                    OnRetrieve("ACTIVETAB");
                    break;
                case "RETRIEVE":
                    OnRetrieve(cCode);
                    break;
                case "DEFAULT":
                    OnDefault();
                    break;
                case "ADDNEW":
                    OnAddNew();
                    break;
                case "UPDATE":
                    OnUpdate();
                    break;
                case "DELETE":
                    OnDelete();
                    break;
                // Any other name, compared case-sensitively, goes to OnUserDef with its code. For
                // example, "PICKUP;xyz" gives ("PICKUP", "xyz").
                default:
                    OnUserDef(cArgs[0], cCode);
                    break;
            }
        }

        public virtual void OnInit(HttpContext objHttpContext)
        {
        }

        public virtual void Render(HtmlTextWriter objTextWriter)
        {
        }
    }
}
