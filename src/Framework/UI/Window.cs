/*
 * Holds the parts of one panel page: shared panel values, lookups, forms, grids and toolbars,
 * added by callers before OnInit and Render. OnInit records the request path as the form action
 * and gives each form field and lookup the posted value of its name when one exists. Render loads
 * captions and writes one HTML page. Hidden inputs carry WindowsStatus and every panel value back
 * on the next post, followed by messages, visible buttons and lookups, the forms and the grids;
 * Render then closes Trans. The embedded script posts ZZForm through ZZSubmit with event args and
 * a status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// The page of a panel: reads the posted values into its parts (OnInit) and writes the whole page (Render).
    public class Window
    {
        /// <summary>
        /// Every client action ends in ZZSubmit, which fills ZZEventArgs and ZZEventStatus before
        /// posting. ZZButton with 'DEFAULT' first empties each element whose data-status list
        /// contains ADDNEW. RefreshData posts 'DEFAULT' only in ADDNEW or UPDATE status, and only
        /// when the field differs from its initial value. The script expects inputs named
        /// ZZEventArgs, ZZEventStatus, ZZEventOpts, Wxf_PAGE and ZZVIEW_STATUS_CODE in ZZForm.
        /// </summary>
        private const string SCRIPT = @"
function ZZSubmit(args, status) { var f = document.forms.ZZForm; f.ZZEventArgs.value = args; f.ZZEventStatus.value = status; f.submit(); }
function ZZButton(args, status) {
    var f = document.forms.ZZForm; f.ZZEventOpts.value = '';
    if (args == 'DEFAULT') { for (var i = 0; i < f.elements.length; i++) { var s = f.elements[i].getAttribute('data-status'); if (s && s.split(',').indexOf('ADDNEW') >= 0) f.elements[i].value = ''; } }
    ZZSubmit(args, status);
}
function ZZPick(pk) { document.forms.ZZForm.ZZEventOpts.value = pk; ZZSubmit('RETRIEVE;PICKUP', 'VIEW'); }
function ZZPage(page) { document.forms.ZZForm.Wxf_PAGE.value = page; ZZSubmit('RETRIEVE;ACTIVETAB', 'VIEW'); }
function RefreshData(code, mode, field) {
    var f = document.forms.ZZForm, status = f.ZZVIEW_STATUS_CODE.value, e = f.elements[field];
    if ((status == 'ADDNEW' || status == 'UPDATE') && e.value != e.defaultValue) ZZSubmit('DEFAULT', status);
}";
        private const string STYLE = "body{font:14px sans-serif;margin:1em} td.cap{color:#444;text-align:right} td.req:after{content:' *';color:#c00}"
            + " input[readonly],textarea[readonly]{background:#eee;border:1px solid #ccc} ul.msg{color:#b00} .toolbar button{margin-right:4px}"
            + " table.grid{border-collapse:collapse;margin-top:1em} table.grid td,table.grid th{border:1px solid #bbb;padding:2px 6px}"
            + " table.grid tr.current{background:#ffd} table.grid tr[onclick]{cursor:pointer} .lookup{margin:.5em 0}";

        private List<WebPanels> _Panels = new List<WebPanels>();
        private List<WebLookup> _Lookups = new List<WebLookup>();
        private List<XForm> _Forms = new List<XForm>();
        private List<WebCellsPanel> _Grids = new List<WebCellsPanel>();
        private List<WebBTNS> _ToolBars = new List<WebBTNS>();
        /// <summary>
        /// Request path set by OnInit and written as the form action; it stays "" if Render runs
        /// without OnInit.
        /// </summary>
        private string _Action = "";

        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string DbName { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string Template { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public XStatus WindowsStatus { get; set; } = new XStatus();
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

        public void AddPanels(WebPanels objPanels)
        {
            _Panels.Add(objPanels);
        }

        public void AddLookUp(WebLookup objLookup)
        {
            _Lookups.Add(objLookup);
        }

        public void AddWebForm(XForm objForm)
        {
            _Forms.Add(objForm);
        }

        public void AddWxfPanel(WebCellsPanel objGrid)
        {
            _Grids.Add(objGrid);
        }

        public void AddToolBar(WebBTNS objButtons)
        {
            _ToolBars.Add(objButtons);
        }

        /// Gives the form's fields and the lookup bar the values the page posted.
        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest objRequest = objHttpContext.Request;
            _Action = objRequest.Path;
            // The form value wins over the query string (see XRequest). A name found in neither
            // keeps the control's current text, so a first GET leaves the defaults in place.
            Func<string, string, string> fnPosted = (cName, cCurrent) => ZZGeneral.XRequest(objRequest, cName) ?? cCurrent;
            foreach (XForm objForm in _Forms)
            {
                objForm.Objects.ForEach(objField => objField.Text = fnPosted(objField.Name, objField.Text));
            }
            foreach (WebLookup objLookup in _Lookups)
            {
                objLookup.Text = fnPosted(objLookup.Name, objLookup.Text);
                objLookup.XWebOption.Text = fnPosted(objLookup.XWebOption.Name, objLookup.XWebOption.Text);
            }
        }

        public void Render(HtmlTextWriter objWriter)
        {
            // An empty status counts as VIEW when deciding which buttons, lookups and fields
            // appear or can be edited.
            string cView = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.DbName = DbName;
            objCaptions.LoadCaption();
            // Set before the hidden fields are written, so the next post carries IsPostBack=YES.
            WindowsStatus["IsPostBack"] = "YES";

            objWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\" /><title>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + UID_CODE))
                + "</title><style>" + STYLE + "</style><script>" + SCRIPT + "</script></head><body>");
            // onsubmit returns false, so the browser's own submit, such as pressing Enter, posts
            // nothing; the script's f.submit() does not fire onsubmit and still posts.
            objWriter.Write("<form id=\"ZZForm\" name=\"ZZForm\" method=\"post\" action=\"" + AComponent.Encode(_Action) + "\" onsubmit=\"return false\">");
            // Status values are written first, then each panel's; a name present in several
            // sources is written once per source.
            foreach (KeyValuePair<string, string> objValue in WindowsStatus.Values.Concat(_Panels.SelectMany(objPanels => objPanels.Values)))
            {
                objWriter.Write("<input name=\"" + AComponent.Encode(objValue.Key) + "\" value=\"" + AComponent.Encode(objValue.Value) + "\" type=\"hidden\" />");
            }
            objWriter.Write("<h3>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + UID_CODE)) + "</h3><ul class=\"msg\">");
            foreach (LogisticException exLogistic in Exceptions)
            {
                // The message reads as the caption of lbl_<Name>, a colon, and the caption of the
                // Logistic code, plus Refx in brackets when Refx is non-empty and differs from
                // Logistic. For example, Name QTY, Logistic E01 and Refx 5 give "<caption of
                // lbl_QTY>: <caption of E01> (5)". The whole line is HTML-encoded once.
                objWriter.Write("<li>" + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, "lbl_" + exLogistic.Name) + ": "
                    + objCaptions.Caption(UID_CODE, exLogistic.Logistic)
                    + (exLogistic.Refx != "" && exLogistic.Refx != exLogistic.Logistic ? " (" + exLogistic.Refx + ")" : "")) + "</li>");
            }
            objWriter.Write("</ul><div class=\"toolbar\">");
            foreach (VContexts objButton in _ToolBars.SelectMany(objButtons => objButtons.Buttons))
            {
                // VIEW_STATUS is a comma list; the button appears only when cView is one of its
                // entries, so 'ADDNEW,UPDATE' hides it in VIEW.
                if (Array.IndexOf(objButton.getValue("VIEW_STATUS").Split(','), cView) >= 0)
                {
                    objWriter.Write("<button type=\"button\" id=\"btn_" + AComponent.Encode(objButton.getValue("BTN_CODE")) + "\" onclick=\"ZZButton('"
                        + AComponent.Encode(objButton.getValue("EVENT_ARGS")) + "', '" + AComponent.Encode(objButton.getValue("EVENT_STATUS")) + "')\">"
                        + HttpUtility.HtmlEncode(objCaptions.Caption(UID_CODE, objButton.getValue("LABEL_ID"))) + "</button>");
                }
            }
            objWriter.Write("</div>");
            foreach (WebLookup objLookup in _Lookups)
            {
                // A lookup bar appears only when the current status is in the lookup option's
                // comma list.
                if (Array.IndexOf(objLookup.XWebOption.VIEW_STATUS_CODE.Split(','), cView) >= 0)
                {
                    objWriter.Write("<div class=\"lookup\">");
                    objLookup.Render(objWriter, objCaptions.Caption(UID_CODE, "lbl_BTN_FIND"));
                    objWriter.Write("</div>");
                }
            }
            foreach (XForm objForm in _Forms)
            {
                RenderForm(objWriter, objForm, cView);
            }
            // Grids come after all forms and receive the same loaded captions.
            _Grids.ForEach(objGrid => objGrid.Render(objWriter, objCaptions));
            objWriter.Write("</form></body></html>");
            // Trans must be set before Render and is closed here, so Render has to be the last
            // user of that context.
            Trans.Close();
        }

        /// <summary>
        /// Writes the form as one table: fields sorted by Index, then the audit fields in the order
        /// added. A field with NEW_LINE starts a new row, except when it is the first visible
        /// field.
        /// </summary>
        private void RenderForm(HtmlTextWriter objWriter, XForm objForm, string cView)
        {
            objWriter.Write("<table class=\"form\"><tr>");
            bool bFirst = true;
            foreach (AComponent objField in objForm.Objects.OrderBy(objField => objField.Index).Concat(objForm.AuthObjects))
            {
                // A HIDDEN field becomes a hidden input in a hidden cell and keeps its text. It
                // does not count as the first visible field.
                if (objField.STATUS_CODE == "HIDDEN")
                {
                    objWriter.Write("<td hidden>");
                    new WebHideBox { Name = objField.Name, Text = objField.Text }.RenderInput(objWriter, false, "");
                    objWriter.Write("</td>");
                    continue;
                }
                if (objField.NEW_LINE && !bFirst)
                {
                    objWriter.Write("</tr><tr>");
                }
                bFirst = false;
                // STATUS_CODE also lists the statuses in which the field is editable:
                // 'ADDNEW,UPDATE' makes it editable in ADDNEW and UPDATE and read-only in VIEW.
                bool bEditable = Array.IndexOf(objField.STATUS_CODE.Split(','), cView) >= 0;
                // data-status lets ZZButton find ADDNEW fields to empty. The onblur handler and
                // the datalist link are added only when the field is editable.
                string cExtra = " data-status=\"" + AComponent.Encode(objField.STATUS_CODE) + "\""
                    + (objField.Title != "" ? " title=\"" + AComponent.Encode(objField.Title) + "\"" : "")
                    + (bEditable && objField.OnBlurEvents != "" ? " onblur=\"" + AComponent.Encode(objField.OnBlurEvents) + "\"" : "")
                    + (bEditable && objField.Browser != null ? " list=\"dl_" + AComponent.Encode(objField.Name) + "\"" : "");
                objWriter.Write("<td class=\"cap" + (objField.Compulsory ? " req" : "") + "\">" + HttpUtility.HtmlEncode(objField.Caption)
                    + "</td><td colspan=\"" + objField.COLSPAN + "\">");
                objField.RenderInput(objWriter, bEditable, cExtra);
                // The suggestion list is named dl_<Name> to match the list attribute above, and is
                // written only for editable fields that have a Browser.
                if (bEditable && objField.Browser != null)
                {
                    WebLookup.Values(objWriter, Trans, "dl_" + objField.Name, objField.Browser.ACTIVE_FIELD);
                }
                objWriter.Write("</td>");
            }
            objWriter.Write("</tr></table>");
        }
    }
}
