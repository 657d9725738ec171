/*
 * Builds one web panel for a PORDTLM row: a form of input controls above a paged grid of rows.
 * OnInit must run first. It reads request state into _STATUS_DATA, creates the StreamContext that
 * most helpers share, lays out the controls on an XForm, adds custom-defined fields and
 * permission-gated audit captions, and registers the form, lookup and grid with one Window.
 * setValue copies control text into the entity and getValue copies entity values back into the
 * controls. Render builds the toolbar, filters the grid by a PO number that another panel stored,
 * writes view state back into the status bag and emits the window's HTML.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Keeps every control, lookup, toolbar and grid for panel UID02808B as fields, so OnInit,
    /// setValue, getValue and Render all work on the same instances. Field initializers only create
    /// empty objects. Nothing is wired together or bound to a database until OnInit runs.
    /// </summary>
    public class UID02808BV
    {

        #region Initialize Variables and Object's defination
        /// <summary>
        /// Passed as the source tag to each ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02808BV";
        /// <summary>
        /// Handed to _WebCellsPanel.ZZMUKI_EDITION when the grid is prepared in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";

		/// <summary>
		/// Null until OnInit creates it. All 21 field controls, the custom-field controls, the
		/// hidden box and the authorized captions are added to it before it is given to oWindow.
		/// </summary>
		private XForm oXForm;
		/// <summary>
		/// Created in OnInit from DbName and then given to _Convert, _DocsPermission, the tab, the
		/// window, the lookup, the option and dependency helpers, and later the toolbar and grid.
		/// Render reads it, so calling Render before OnInit leaves it null.
		/// </summary>
		private StreamContext Trans;

        #region Default don't change it ...
        /// <summary>
        /// Keyed store indexed by a panel code and a key. OnInit replaces this initial instance
        /// with the panels built by dbTab, so values written here before OnInit do not survive.
        /// </summary>
        private WebPanels objWebPanels                          = new WebPanels();
        private XEventArgs objXEventArgs                        = new XEventArgs();
        /// <summary>
        /// Gets Trans in OnInit and then decides whether the security and audit captions are placed
        /// on the form.
        /// </summary>
        private ZZDocsPermission _DocsPermission               = new ZZDocsPermission();
        /// <summary>
        /// Holds the request's state values. OnInit reads event, view and language keys from it,
        /// setValue reads IsPostBack from it, and Render writes the view status and stage back into
        /// it before it is handed to the window.
        /// </summary>
        private XStatus _STATUS_DATA				            = new XStatus();
        /// <summary>
        /// Holds the search text typed for the grid. Render combines it with _WebOption.Text to
        /// build a quick-search filter.
        /// </summary>
        private WebLookup _WebLookup					        = new WebLookup();
        /// <summary>
        /// Holds the list of searchable columns and the chosen column. OnInit fills the list and
        /// Render reads the chosen value through Text.
        /// </summary>
        private WebOption _WebOption					        = new WebOption();
        private Window oWindow						            = new Window();
        /// <summary>
        /// Replaced in Render by the buttons that dbToolbar produces. It is the button set that
        /// Render adds to the window.
        /// </summary>
        private WebBTNS objWebBTNS                              = new WebBTNS();
        /// <summary>
        /// The grid that lists PORDTLM rows. OnInit sets its query and page size, and Render
        /// applies the filters and processes it.
        /// </summary>
        private WebCellsPanel _WebCellsPanel			        = new WebCellsPanel();

        /// <summary>
        /// The six security-code captions get names and captions and are placed on the form only
        /// when the SECURITY_CODE access check in OnInit passes. getValue sets their Text in every
        /// case.
        /// </summary>
        private WebCaption objPORDTLM_USECURITY_CODE1               = new WebCaption();
        private WebCaption objPORDTLM_USECURITY_CODE2               = new WebCaption();
        private WebCaption objPORDTLM_USECURITY_CODE3               = new WebCaption();
        private WebCaption objPORDTLM_USECURITY_CODE4               = new WebCaption();
        private WebCaption objPORDTLM_USECURITY_CODE5               = new WebCaption();
        private WebCaption objPORDTLM_USECURITY_CODE6               = new WebCaption();

        /// <summary>
        /// Audit captions for the add and change date and user. Like the security captions, OnInit
        /// adds them to the form only inside the permission block, and getValue fills them from the
        /// entity.
        /// </summary>
        private WebCaption objPORDTLM_UZADD_DATE                    = new WebCaption();
        private WebCaption objPORDTLM_UZADD_USER                    = new WebCaption();
        private WebCaption objPORDTLM_UZCHG_DATE                    = new WebCaption();
        private WebCaption objPORDTLM_UZCHG_USER                    = new WebCaption();
        private WebCaption objPORDTLM_USECURITY_RIGHT               = new WebCaption();
        /// <summary>
        /// Render sets its text to ZZVIEW_STAGEU_CODE. OnInit only places it on the form inside the
        /// permission block.
        /// </summary>
        private WebCaption objPORDTLM_USTAGE_CODE                   = new WebCaption();
        /// <summary>
        /// Hidden box that OnInit adds to the form unconditionally. Its Index 102002 falls between
        /// PO_NO (102000) and PO_DT (103000).
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE                   = new WebHideBox();

        /// <summary>
        /// Its Text is fixed to "UID02808B" in OnInit. It is added through AuthObject outside the
        /// permission check.
        /// </summary>
        private WebCaption objPORDTLM_XUID_CODE                     = new WebCaption();
        /// <summary>
        /// One control per custom field row returned by ZZCDF. OnInit builds these controls and
        /// chooses each control's type from the row's CDF_TP_CODE.
        /// </summary>
        private List<AComponent> _ZZCDFControls				        = new List<AComponent>();

        /// <summary>
        /// Public list that Render hands to oWindow. Nothing in this class adds to it, so callers
        /// fill it before Render if errors are to be shown.
        /// </summary>
        public List<LogisticException> Exceptions           = new List<LogisticException>();
        private string _ATVT_CODE                           = "";
        /// <summary>
        /// The panel code used as the key for captions, permissions, the tab, the form, the grid
        /// and the panel store. OnInit assigns the same value again.
        /// </summary>
        private string UID_CODE                             = "UID02808B";
        private string _DbName                              = "";
        /// <summary>
        /// Exposed by DATA_STATUS_CODE. The toolbars in Render read the entity's DATA_STATUS_CODE
        /// and not this field.
        /// </summary>
        private string _DATA_STATUS_CODE                    = "NONE";
        private string _LOGON_LANG                          = ""; 
        private string _ZZLiveBlock                         = "";
        private string _ZZEventOpts                         = ""; 
        private string _ZZVIEW_STATUS_CODE                   = "";
        private string _ZZVIEW_STAGEU_CODE                  = "";
        private string _ZZEventStatus                       = "";
        private string _ZZEventStage                        = "";
        private string _ZZEventArgs                         = "";        
        private string _ZZLOGON_ID                          = "";        
        /// <summary>
        /// Converts control text to typed entity values and back. OnInit gives it ZZLiveBlock and
        /// Trans before any conversion happens in setValue or getValue.
        /// </summary>
        private XConvert _Convert                           = new XConvert();
        /// <summary>
        /// Replaced in OnInit by a new instance bound to DbName. LoadCaption then fills it, and
        /// every Caption call in OnInit depends on that.
        /// </summary>
        private ZZCaptions _Captions                        = new ZZCaptions();

        #endregion Default don't change it ...

        /// <summary>
        /// The row data that the panel edits. setValue writes it, getValue reads it, and Render
        /// uses its DATA_STATUS_CODE and PK_DATA. The Entity property can swap the whole instance.
        /// </summary>
        private UID02808BE _UID02808BEntity                 = new UID02808BE();

        /// <summary>
        /// Each text box that is paired with a WebBrowser below is linked to it in OnInit through
        /// the Browser property, with a lookup code and an active field.
        /// </summary>
        private WebTextBox objPORDTLM_PO_NO                 = new WebTextBox();
        private WebBrowser objPORDTLM_PO_NOBrw              = new WebBrowser();

        private WebTextBox objPORDTLM_PO_DT                 = new WebTextBox();

        /// <summary>
        /// Digit box for SERIAL_NO. setValue converts its text with ToInt, while the five float
        /// boxes below use ToDecimal.
        /// </summary>
        private WebDigitBox objPORDTLM_SERIAL_NO            = new WebDigitBox();

        private WebTextBox objVARIABLE_ODTP_STATUS          = new WebTextBox();

        private WebTextBox objVARIABLE_VEN_CODE             = new WebTextBox();
        private WebBrowser objVARIABLE_VEN_CODEBrw          = new WebBrowser();

        private WebTextBox objVARIABLE_VEN_NAME01           = new WebTextBox();

        private WebTextBox objPORDTLM_ITEM_NO               = new WebTextBox();
        private WebBrowser objPORDTLM_ITEM_NOBrw            = new WebBrowser();

        private WebTextBox objVARIABLE_ITEM_NAME01          = new WebTextBox();

        private WebTextBox objPORDTLM_UOM_CODE              = new WebTextBox();
        private WebBrowser objPORDTLM_UOM_CODEBrw           = new WebBrowser();

        private WebTextBox objVARIABLE_ITEM_NAME02          = new WebTextBox();

        private WebFloatBox objPORDTLM_PU_REQ_QTY           = new WebFloatBox();

        private WebFloatBox objPORDTLM_PO_REQ_QTY           = new WebFloatBox();

        private WebFloatBox objPORDTLM_UOM_XCHG             = new WebFloatBox();

        private WebFloatBox objPORDTLM_PU_UNIT_PRICE        = new WebFloatBox();

        private WebFloatBox objPORDTLM_PO_UNIT_PRICE        = new WebFloatBox();

        private WebTextBox objPORDTLM_PU_UOM_CODE           = new WebTextBox();
        private WebBrowser objPORDTLM_PU_UOM_CODEBrw        = new WebBrowser();

        /// <summary>
        /// Date box converted with ToDateTime in setValue and shown through ToString in getValue.
        /// </summary>
        private WebDateBox objPORDTLM_PO_REQ_DATE           = new WebDateBox();

        private WebTextBox objVARIABLE_CCY_CODE             = new WebTextBox();

        private WebTextBox objPORDTLM_TRANS_UDFX3           = new WebTextBox();
        private WebBrowser objPORDTLM_TRANS_UDFX3Brw        = new WebBrowser();

        private WebTextBox objPORDTLM_TRANS_UDFX4           = new WebTextBox();
        private WebBrowser objPORDTLM_TRANS_UDFX4Brw        = new WebBrowser();

        /// <summary>
        /// Multi-line remarks box limited to Length 80 in OnInit.
        /// </summary>
        private WebMemoBox objPORDTLM_PO_DT_RMKS            = new WebMemoBox();
        #endregion Initialize Variables and Object's defination

		#region Set and Get Value from UI
        /// <summary>
        /// Copies each control's text into the entity field of the same name, using _Convert to
        /// turn text into strings, an int, decimals or a date. The security, audit and stage
        /// captions are not read back. On a request whose IsPostBack status entry is empty, a
        /// non-empty lnk_PORDTLM_PO_DT request value replaces the PO_DT taken from the hidden PO_DT
        /// box.
        /// </summary>
        public void setValue()
        {
                _UID02808BEntity.PO_NO                  = _Convert.ToString(objPORDTLM_PO_NO.Text);
                _UID02808BEntity.PO_DT                  = _Convert.ToString(objPORDTLM_PO_DT.Text);
                // The override runs only when IsPostBack is empty and the request value is
                // non-empty. For example, lnk_PORDTLM_PO_DT with a value of "X" on such a request
                // makes PO_DT "X" no matter what the box held.
                if(_STATUS_DATA["IsPostBack"] == "")
                {
                    if(ZZGeneral.XRequest("lnk_PORDTLM_PO_DT") != "")
                    {
                        _UID02808BEntity.PO_DT         = ZZGeneral.XRequest("lnk_PORDTLM_PO_DT");
                    }
                }
                // SERIAL_NO is the only integer field. PU_REQ_QTY, PO_REQ_QTY, UOM_XCHG,
                // PU_UNIT_PRICE and PO_UNIT_PRICE all go through ToDecimal.
                _UID02808BEntity.SERIAL_NO              = _Convert.ToInt(objPORDTLM_SERIAL_NO.Text);
                _UID02808BEntity.ODTP_STATUS            = _Convert.ToString(objVARIABLE_ODTP_STATUS.Text);
                _UID02808BEntity.VEN_CODE               = _Convert.ToString(objVARIABLE_VEN_CODE.Text);
                _UID02808BEntity.VEN_NAME01             = _Convert.ToString(objVARIABLE_VEN_NAME01.Text);
                _UID02808BEntity.ITEM_NO                = _Convert.ToString(objPORDTLM_ITEM_NO.Text);
                _UID02808BEntity.ITEM_NAME01            = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
                _UID02808BEntity.UOM_CODE               = _Convert.ToString(objPORDTLM_UOM_CODE.Text);
                _UID02808BEntity.ITEM_NAME02            = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
                _UID02808BEntity.PU_REQ_QTY             = _Convert.ToDecimal(objPORDTLM_PU_REQ_QTY.Text);
                _UID02808BEntity.PO_REQ_QTY             = _Convert.ToDecimal(objPORDTLM_PO_REQ_QTY.Text);
                _UID02808BEntity.UOM_XCHG               = _Convert.ToDecimal(objPORDTLM_UOM_XCHG.Text);
                _UID02808BEntity.PU_UNIT_PRICE          = _Convert.ToDecimal(objPORDTLM_PU_UNIT_PRICE.Text);
                _UID02808BEntity.PO_UNIT_PRICE          = _Convert.ToDecimal(objPORDTLM_PO_UNIT_PRICE.Text);
                _UID02808BEntity.PU_UOM_CODE            = _Convert.ToString(objPORDTLM_PU_UOM_CODE.Text);
                // The only date field. Its text comes from the WebDateBox that OnInit marks as
                // compulsory for ADDNEW and UPDATE.
                _UID02808BEntity.PO_REQ_DATE            = _Convert.ToDateTime(objPORDTLM_PO_REQ_DATE.Text);
                _UID02808BEntity.CCY_CODE               = _Convert.ToString(objVARIABLE_CCY_CODE.Text);
                _UID02808BEntity.TRANS_UDFX3            = _Convert.ToString(objPORDTLM_TRANS_UDFX3.Text);
                _UID02808BEntity.TRANS_UDFX4            = _Convert.ToString(objPORDTLM_TRANS_UDFX4.Text);
                _UID02808BEntity.PO_DT_RMKS             = _Convert.ToString(objPORDTLM_PO_DT_RMKS.Text);
        }

        /// <summary>
        /// Fills each control's text from the entity, formatting every field value through
        /// _Convert.ToString. It also publishes PO_DT into the shared panel store, then copies the
        /// security, right and audit values into their captions.
        /// </summary>
        public void getValue()
        {
            // Stores PO_DT under this panel's own key XPO_DT, in the same store from which Render
            // reads UID02808A's XPO_NO.
            objWebPanels[UID_CODE, "XPO_DT"]                = _Convert.ToString(_UID02808BEntity.PO_DT);


            objPORDTLM_PO_NO.Text                   = _Convert.ToString(_UID02808BEntity.PO_NO);
            objPORDTLM_PO_DT.Text                   = _Convert.ToString(_UID02808BEntity.PO_DT);
            objPORDTLM_SERIAL_NO.Text               = _Convert.ToString(_UID02808BEntity.SERIAL_NO);
            objVARIABLE_ODTP_STATUS.Text            = _Convert.ToString(_UID02808BEntity.ODTP_STATUS);
            objVARIABLE_VEN_CODE.Text               = _Convert.ToString(_UID02808BEntity.VEN_CODE);
            objVARIABLE_VEN_NAME01.Text             = _Convert.ToString(_UID02808BEntity.VEN_NAME01);
            objPORDTLM_ITEM_NO.Text                 = _Convert.ToString(_UID02808BEntity.ITEM_NO);
            objVARIABLE_ITEM_NAME01.Text            = _Convert.ToString(_UID02808BEntity.ITEM_NAME01);
            objPORDTLM_UOM_CODE.Text                = _Convert.ToString(_UID02808BEntity.UOM_CODE);
            objVARIABLE_ITEM_NAME02.Text            = _Convert.ToString(_UID02808BEntity.ITEM_NAME02);
            objPORDTLM_PU_REQ_QTY.Text              = _Convert.ToString(_UID02808BEntity.PU_REQ_QTY);
            objPORDTLM_PO_REQ_QTY.Text              = _Convert.ToString(_UID02808BEntity.PO_REQ_QTY);
            objPORDTLM_UOM_XCHG.Text                = _Convert.ToString(_UID02808BEntity.UOM_XCHG);
            objPORDTLM_PU_UNIT_PRICE.Text           = _Convert.ToString(_UID02808BEntity.PU_UNIT_PRICE);
            objPORDTLM_PO_UNIT_PRICE.Text           = _Convert.ToString(_UID02808BEntity.PO_UNIT_PRICE);
            objPORDTLM_PU_UOM_CODE.Text             = _Convert.ToString(_UID02808BEntity.PU_UOM_CODE);
            objPORDTLM_PO_REQ_DATE.Text             = _Convert.ToString(_UID02808BEntity.PO_REQ_DATE);
            objVARIABLE_CCY_CODE.Text               = _Convert.ToString(_UID02808BEntity.CCY_CODE);
            objPORDTLM_TRANS_UDFX3.Text             = _Convert.ToString(_UID02808BEntity.TRANS_UDFX3);
            objPORDTLM_TRANS_UDFX4.Text             = _Convert.ToString(_UID02808BEntity.TRANS_UDFX4);
            objPORDTLM_PO_DT_RMKS.Text              = _Convert.ToString(_UID02808BEntity.PO_DT_RMKS);
        
            // These captions get text whether or not the access check added them to the form. The
            // strings are assigned directly and USECURITY_RIGHT goes through its own ToString.
            objPORDTLM_USECURITY_CODE1.Text         =  _UID02808BEntity.USECURITY_CODE1;
            objPORDTLM_USECURITY_CODE2.Text         =  _UID02808BEntity.USECURITY_CODE2;
            objPORDTLM_USECURITY_CODE3.Text         =  _UID02808BEntity.USECURITY_CODE3;
            objPORDTLM_USECURITY_CODE4.Text         =  _UID02808BEntity.USECURITY_CODE4;
            objPORDTLM_USECURITY_CODE5.Text         =  _UID02808BEntity.USECURITY_CODE5;
            objPORDTLM_USECURITY_CODE6.Text         =  _UID02808BEntity.USECURITY_CODE6;
            objPORDTLM_USECURITY_RIGHT.Text         =  _UID02808BEntity.USECURITY_RIGHT.ToString();
            
            // Audit values are assigned as strings, without the _Convert formatting used for the
            // editable fields above.
            objPORDTLM_UZADD_DATE.Text              =  _UID02808BEntity.UZADD_DATE;
            objPORDTLM_UZADD_USER.Text              =  _UID02808BEntity.UZADD_USER;
            objPORDTLM_UZCHG_DATE.Text              =  _UID02808BEntity.UZCHG_DATE;
            objPORDTLM_UZCHG_USER.Text              =  _UID02808BEntity.UZCHG_USER;
            

        }
		#endregion Set and Get Value from UI

        #region On Initialize 
        /// <summary>
        /// Sets up the panel for one request, and the order of steps matters. The status bag is
        /// read first, DbName and Trans are set before any helper uses them, and captions are
        /// loaded before the first Caption lookup. Every control is added to oXForm before
        /// dependencies are processed and the form is handed to the window. The grid is attached
        /// next, and oWindow.OnInit runs last, once all of its parts are registered.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {
            // Resets the panel code so that every key built below uses UID02808B, even if the
            // field was changed after construction.
            UID_CODE                                            = "UID02808B";
            // Set through the property before the StreamContext, live management, captions,
            // lookup, form and grid read it.
            DbName                                              = ZZGeneral.DbName();
            // Must run before any _STATUS_DATA read. Every status value below comes from it.
            _STATUS_DATA.OnInit(objHttpContext);
            // Publishes the panel code and its query code QID02808B into the status bag. The same
            // query code is given to the grid's USQL_CODE later.
            _STATUS_DATA["ZZXUID_CODE"]                         = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"]                         = "QID02808B";
            // Copies the event, live-block, language and view values from the bag into properties.
            // Render later writes the view status and stage back into the bag.
            ZZEventOpts                                         = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock                                         = _STATUS_DATA["ZZLiveBlock"];

            LOGON_LANG                                          = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus                                       = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage                                        = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs                                         = _STATUS_DATA["ZZEventArgs"];
            ZZVIEW_STATUS_CODE                                  = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE                                  = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            // One context per OnInit call, shared by most helpers below. Each later assignment of
            // Trans points at this same object.
            Trans                                               = new StreamContext(DbName);
            
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);

            // Gets the shared live-management instance and sets its DbName before the LOGON_ID
            // lookup. The values are looked up under the ZZLiveBlock key read from the bag.
            XLiveManagement _XLiveManagement                    = XLiveManagement.getInstance();
            _XLiveManagement.DbName                             = DbName;
            ZZLOGON_ID                                          = _XLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            // The status bag's language takes precedence. The live-block language is used only
            // when the bag held an empty string.
            if(LOGON_LANG == "") LOGON_LANG                     = _XLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");

            // _Convert needs the live block and the context before setValue or getValue call it.
            _Convert.ZZLiveBlock                                = ZZLiveBlock;
            _Convert.Trans                                      = Trans;
            // Replaces the caption store with one bound to this DbName. LoadCaption must run
            // before the first Caption call, which happens at the ZZLOOKUP_ANY_COLUMN option.
            _Captions                                           = new ZZCaptions();
            _Captions.DbName                                    = DbName;
            _DocsPermission.Trans                               = Trans;

            // Builds the panel set for this UID from Trans. objWebPanels is then replaced by tab's
            // Panels, so getValue and Render write into the panels the window actually holds.
            dbTab loWebTab                                      = new dbTab();
            loWebTab.UID_CODE                                   = UID_CODE;
            loWebTab.Trans                                      = Trans;
            loWebTab.Create();


            objWebPanels                                        = loWebTab.Panels;

            oWindow.AddPanels(objWebPanels);
            oWindow.Trans                                       = Trans;
            oWindow.ZZLiveBlock                                 = ZZLiveBlock;
            oWindow.LOGON_LANG                                  = LOGON_LANG;

            // Used here only to read the ZZLOOKUP_ANY_COLUMN setting that controls the first
            // quick-search option.
            ZZSetting objZZSetting                              = new ZZSetting();
            objZZSetting.Trans                                  = Trans;

        _Captions.LoadCaption();

            // Sets up the quick-search column list in VIEW status. When the setting is on, an
            // any-column entry is added first and STATUS_CODE and VIEW_STAGEU_CODE change to
            // HIDDEN.
            _WebOption.Name                                     = "Txt_Quick_Field";
            _WebOption.STATUS_CODE                              = "VIEW";
            _WebOption.VIEW_STATUS_CODE                         = "VIEW";

            bool _lookupAnyColumn                               = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
            if(_lookupAnyColumn)
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN"            ,_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE                          = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE                     = "HIDDEN";
            }

        // Eight PORDTLM columns searchable one at a time. Render hard-codes the same eight names
        // in _quick_fields for the any-column search, so a column added here must also be added
        // there.
        _WebOption.Add("PORDTLM.PO_NO"                       ,_Captions.Caption(UID_CODE,"lbl_PO_NO"));
        _WebOption.Add("PORDTLM.PO_DT"                       ,_Captions.Caption(UID_CODE,"lbl_PO_DT"));
        _WebOption.Add("PORDTLM.ITEM_NO"                     ,_Captions.Caption(UID_CODE,"lbl_ITEM_NO"));
        _WebOption.Add("PORDTLM.UOM_CODE"                    ,_Captions.Caption(UID_CODE,"lbl_UOM_CODE"));
        _WebOption.Add("PORDTLM.PU_UOM_CODE"                   ,_Captions.Caption(UID_CODE,"lbl_PU_UOM_CODE"));
        _WebOption.Add("PORDTLM.TRANS_UDFX3"                 ,_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX3"));
        _WebOption.Add("PORDTLM.TRANS_UDFX4"                 ,_Captions.Caption(UID_CODE,"lbl_TRANS_UDFX4"));
        _WebOption.Add("PORDTLM.PO_DT_RMKS"                  ,_Captions.Caption(UID_CODE,"lbl_PO_DT_RMKS"));
        
            // The lookup uses QDD02808B with this panel's option list. It is registered with the
            // window so its text can be read back through ZZLookup.
            _WebLookup.UGET_CODE                                = "QDD02808B";
            _WebLookup.Trans                                    = Trans;
            _WebLookup.DbName                                   = DbName;
            _WebLookup.XWebOption                               = _WebOption;

            oWindow.AddLookUp(_WebLookup);

            XOption objXOption                                  = new XOption();
            objXOption.UID_CODE                                 = UID_CODE;
            objXOption.Trans                                    = Trans;
            
            // Processed only after every control is on the form. Its Depends are then passed to
            // oXForm.
            XDepend objXDepend                                  = new XDepend();
            objXDepend.UID_CODE                                 = UID_CODE;
            objXDepend.Trans                                    = Trans;
            
            // Its Process call and the loop that builds the custom-field controls run after the 21
            // fixed controls are added.
            ZZCDF objZZCDF                                      = new ZZCDF();
            objZZCDF.UID_CODE                                   = UID_CODE;
            objZZCDF.Trans                                      = Trans;

            // The form gets only UID_CODE and DbName. Controls are attached one by one with
            // AddObject, or AuthObject for captions.
            oXForm                                              = new XForm();
            oXForm.UID_CODE                                     = UID_CODE;
            oXForm.DbName                                       = DbName;


            // Each field block sets the same properties. Name is the id that RefreshData strings
            // refer to, and Index climbs by 1000 from 102000 to 122000 across the 21 fields.
            // NEW_LINE is true on eight of them (PO_NO, VEN_CODE, ITEM_NO, UOM_CODE, PU_REQ_QTY,
            // PU_UNIT_PRICE, PO_REQ_DATE and PO_DT_RMKS), and COLSPAN 4 is used for the three name
            // fields and the remarks.
            objPORDTLM_PO_NO.Name                           = "Txt_PORDTLM_PO_NO";
            objPORDTLM_PO_NO.OnBlurEvents                   = "";
            objPORDTLM_PO_NO.Length                         = 12;
            objPORDTLM_PO_NO.Height                         = 0;
            objPORDTLM_PO_NO.Decimal_Point                  = 0 ;
            objPORDTLM_PO_NO.STATUS_CODE                    = "";
            objPORDTLM_PO_NO.Compulsory                     = false;
            objPORDTLM_PO_NO.Caption                        = _Captions.Caption(UID_CODE,"lbl_PO_NO");
            objPORDTLM_PO_NO.COLSPAN                        = 1;
            objPORDTLM_PO_NO.ROWSPAN                        = 1;
            objPORDTLM_PO_NO.Index                          = 102000;
            objPORDTLM_PO_NO.NEW_LINE                       = true;
            objPORDTLM_PO_NO.NEW_CELL                       = true;
            objPORDTLM_PO_NO.LINE_REVEAL                    = false;
                     oXForm.AddObject(objPORDTLM_PO_NO);


                // Links the PO number box to lookup UGET0002A, with the active field
                // PORHDTM.PO_NO.
                objPORDTLM_PO_NO.Browser                    = objPORDTLM_PO_NOBrw;
                objPORDTLM_PO_NOBrw.UGET_CODE                   = "UGET0002A";
                objPORDTLM_PO_NOBrw.Data_Viewer                 = "";
                objPORDTLM_PO_NOBrw.ACTIVE_FIELD                = "PORHDTM.PO_NO";

                // The blur handler passes the lookup code, a mode and this control's Name, so
                // renaming the control means changing this string as well.
                objPORDTLM_PO_NO.OnBlurEvents               = "RefreshData('UGET0002A','XREF','Txt_PORDTLM_PO_NO');";
                objPORDTLM_PO_NO.OnBlurEvents               = "RefreshData('UGET0002A','VIEW','Txt_PORDTLM_PO_NO');";
                objPORDTLM_PO_NO.UGET_CODE                  = "UGET0002A";
            
            objPORDTLM_PO_DT.Name                           = "Txt_PORDTLM_PO_DT";
            objPORDTLM_PO_DT.OnBlurEvents                   = "";
            objPORDTLM_PO_DT.Length                         = 16;
            objPORDTLM_PO_DT.Height                         = 0;
            objPORDTLM_PO_DT.Decimal_Point                  = 0 ;
            // PO_DT is placed on the form with status HIDDEN. setValue reads it back and can
            // replace it with the lnk_PORDTLM_PO_DT request value.
            objPORDTLM_PO_DT.STATUS_CODE                    = "HIDDEN";
            objPORDTLM_PO_DT.Compulsory                     = false;
            objPORDTLM_PO_DT.Caption                        = _Captions.Caption(UID_CODE,"lbl_PO_DT");
            objPORDTLM_PO_DT.COLSPAN                        = 1;
            objPORDTLM_PO_DT.ROWSPAN                        = 1;
            objPORDTLM_PO_DT.Index                          = 103000;
            objPORDTLM_PO_DT.NEW_LINE                       = false;
            objPORDTLM_PO_DT.NEW_CELL                       = true;
            objPORDTLM_PO_DT.LINE_REVEAL                    = false;
                     oXForm.AddObject(objPORDTLM_PO_DT);


            
            // Length 5 with no decimals, matching the ToInt conversion that setValue applies to
            // this box.
            objPORDTLM_SERIAL_NO.Name                           = "Txt_PORDTLM_SERIAL_NO";
            objPORDTLM_SERIAL_NO.OnBlurEvents                   = "";
            objPORDTLM_SERIAL_NO.Length                         = 5;
            objPORDTLM_SERIAL_NO.Height                         = 0;
            objPORDTLM_SERIAL_NO.Decimal_Point                  = 0 ;
            objPORDTLM_SERIAL_NO.STATUS_CODE                    = "";
            objPORDTLM_SERIAL_NO.Compulsory                     = false;
            objPORDTLM_SERIAL_NO.Caption                        = _Captions.Caption(UID_CODE,"lbl_SERIAL_NO");
            objPORDTLM_SERIAL_NO.COLSPAN                        = 1;
            objPORDTLM_SERIAL_NO.ROWSPAN                        = 1;
            objPORDTLM_SERIAL_NO.Index                          = 104000;
            objPORDTLM_SERIAL_NO.NEW_LINE                       = false;
            objPORDTLM_SERIAL_NO.NEW_CELL                       = true;
            objPORDTLM_SERIAL_NO.LINE_REVEAL                    = false;
                     oXForm.AddObject(objPORDTLM_SERIAL_NO);


            
            objVARIABLE_ODTP_STATUS.Name                    = "Txt_VARIABLE_ODTP_STATUS";
            objVARIABLE_ODTP_STATUS.OnBlurEvents            = "";
            objVARIABLE_ODTP_STATUS.Length                  = 10;
            objVARIABLE_ODTP_STATUS.Height                  = 0;
            objVARIABLE_ODTP_STATUS.Decimal_Point           = 0 ;
            objVARIABLE_ODTP_STATUS.STATUS_CODE             = "";
            objVARIABLE_ODTP_STATUS.Compulsory              = false;
            objVARIABLE_ODTP_STATUS.Caption                 = _Captions.Caption(UID_CODE,"lbl_ODTP_STATUS");
            objVARIABLE_ODTP_STATUS.COLSPAN                 = 1;
            objVARIABLE_ODTP_STATUS.ROWSPAN                 = 1;
            objVARIABLE_ODTP_STATUS.Index                   = 105000;
            objVARIABLE_ODTP_STATUS.NEW_LINE                = false;
            objVARIABLE_ODTP_STATUS.NEW_CELL                = true;
            objVARIABLE_ODTP_STATUS.LINE_REVEAL             = false;
                     oXForm.AddObject(objVARIABLE_ODTP_STATUS);


            
            // Vendor code box linked to lookup UGET0003A, with the active field VENRTBM.VEN_CODE,
            // and starts a new line.
            objVARIABLE_VEN_CODE.Name                       = "Txt_VARIABLE_VEN_CODE";
            objVARIABLE_VEN_CODE.OnBlurEvents               = "";
            objVARIABLE_VEN_CODE.Length                     = 8;
            objVARIABLE_VEN_CODE.Height                     = 0;
            objVARIABLE_VEN_CODE.Decimal_Point              = 0 ;
            objVARIABLE_VEN_CODE.STATUS_CODE                = "";
            objVARIABLE_VEN_CODE.Compulsory                 = false;
            objVARIABLE_VEN_CODE.Caption                    = _Captions.Caption(UID_CODE,"lbl_VEN_CODE");
            objVARIABLE_VEN_CODE.COLSPAN                    = 1;
            objVARIABLE_VEN_CODE.ROWSPAN                    = 1;
            objVARIABLE_VEN_CODE.Index                      = 106000;
            objVARIABLE_VEN_CODE.NEW_LINE                   = true;
            objVARIABLE_VEN_CODE.NEW_CELL                   = true;
            objVARIABLE_VEN_CODE.LINE_REVEAL                = false;
                     oXForm.AddObject(objVARIABLE_VEN_CODE);


                objVARIABLE_VEN_CODE.Browser                    = objVARIABLE_VEN_CODEBrw;
                objVARIABLE_VEN_CODEBrw.UGET_CODE                   = "UGET0003A";
                objVARIABLE_VEN_CODEBrw.Data_Viewer                 = "";
                objVARIABLE_VEN_CODEBrw.ACTIVE_FIELD                = "VENRTBM.VEN_CODE";

                objVARIABLE_VEN_CODE.OnBlurEvents               = "RefreshData('UGET0003A','XREF','Txt_VARIABLE_VEN_CODE');";
                objVARIABLE_VEN_CODE.OnBlurEvents               = "RefreshData('UGET0003A','VIEW','Txt_VARIABLE_VEN_CODE');";
                objVARIABLE_VEN_CODE.UGET_CODE                  = "UGET0003A";
            
            objVARIABLE_VEN_NAME01.Name                     = "Txt_VARIABLE_VEN_NAME01";
            objVARIABLE_VEN_NAME01.OnBlurEvents             = "";
            objVARIABLE_VEN_NAME01.Length                   = 40;
            objVARIABLE_VEN_NAME01.Height                   = 0;
            objVARIABLE_VEN_NAME01.Decimal_Point            = 0 ;
            objVARIABLE_VEN_NAME01.STATUS_CODE              = "";
            objVARIABLE_VEN_NAME01.Compulsory               = false;
            objVARIABLE_VEN_NAME01.Caption                  = _Captions.Caption(UID_CODE,"lbl_VEN_NAME01");
            // The vendor name box spans four cells and follows VEN_CODE on the same line.
            objVARIABLE_VEN_NAME01.COLSPAN                  = 4;
            objVARIABLE_VEN_NAME01.ROWSPAN                  = 1;
            objVARIABLE_VEN_NAME01.Index                    = 107000;
            objVARIABLE_VEN_NAME01.NEW_LINE                 = false;
            objVARIABLE_VEN_NAME01.NEW_CELL                 = true;
            objVARIABLE_VEN_NAME01.LINE_REVEAL              = false;
                     oXForm.AddObject(objVARIABLE_VEN_NAME01);


            
            objPORDTLM_ITEM_NO.Name                         = "Txt_PORDTLM_ITEM_NO";
            objPORDTLM_ITEM_NO.OnBlurEvents                 = "";
            objPORDTLM_ITEM_NO.Length                       = 18;
            objPORDTLM_ITEM_NO.Height                       = 0;
            objPORDTLM_ITEM_NO.Decimal_Point                = 0 ;
            // ITEM_NO is the first of the four compulsory fields, the others being PU_REQ_QTY,
            // PU_UNIT_PRICE and PO_REQ_DATE. All four carry the status ADDNEW,UPDATE.
            objPORDTLM_ITEM_NO.STATUS_CODE                  = "ADDNEW,UPDATE";
            objPORDTLM_ITEM_NO.Compulsory                   = true;
            objPORDTLM_ITEM_NO.Caption                      = _Captions.Caption(UID_CODE,"lbl_ITEM_NO");
            objPORDTLM_ITEM_NO.COLSPAN                      = 1;
            objPORDTLM_ITEM_NO.ROWSPAN                      = 1;
            objPORDTLM_ITEM_NO.Index                        = 108000;
            objPORDTLM_ITEM_NO.NEW_LINE                     = true;
            objPORDTLM_ITEM_NO.NEW_CELL                     = true;
            objPORDTLM_ITEM_NO.LINE_REVEAL                  = false;
                     oXForm.AddObject(objPORDTLM_ITEM_NO);


                // The item box uses lookup BXD20077A, with the active field PARTBLM.ITEM_NO, for
                // its browser and UGET_CODE.
                objPORDTLM_ITEM_NO.Browser                  = objPORDTLM_ITEM_NOBrw;
                objPORDTLM_ITEM_NOBrw.UGET_CODE                 = "BXD20077A";
                objPORDTLM_ITEM_NOBrw.Data_Viewer               = "";
                objPORDTLM_ITEM_NOBrw.ACTIVE_FIELD              = "PARTBLM.ITEM_NO";

                objPORDTLM_ITEM_NO.OnBlurEvents             = "RefreshData('BXD20077A','XREF','Txt_PORDTLM_ITEM_NO');";
                objPORDTLM_ITEM_NO.OnBlurEvents             = "RefreshData('BXD20072A','VIEW','Txt_PORDTLM_ITEM_NO');";
                objPORDTLM_ITEM_NO.UGET_CODE                = "BXD20077A";
            
            objVARIABLE_ITEM_NAME01.Name                    = "Txt_VARIABLE_ITEM_NAME01";
            objVARIABLE_ITEM_NAME01.OnBlurEvents            = "";
            objVARIABLE_ITEM_NAME01.Length                  = 40;
            objVARIABLE_ITEM_NAME01.Height                  = 0;
            objVARIABLE_ITEM_NAME01.Decimal_Point           = 0 ;
            objVARIABLE_ITEM_NAME01.STATUS_CODE             = "";
            objVARIABLE_ITEM_NAME01.Compulsory              = false;
            objVARIABLE_ITEM_NAME01.Caption                 = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME01");
            objVARIABLE_ITEM_NAME01.COLSPAN                 = 4;
            objVARIABLE_ITEM_NAME01.ROWSPAN                 = 1;
            objVARIABLE_ITEM_NAME01.Index                   = 109000;
            objVARIABLE_ITEM_NAME01.NEW_LINE                = false;
            objVARIABLE_ITEM_NAME01.NEW_CELL                = true;
            objVARIABLE_ITEM_NAME01.LINE_REVEAL             = false;
                     oXForm.AddObject(objVARIABLE_ITEM_NAME01);


            
            objPORDTLM_UOM_CODE.Name                        = "Txt_PORDTLM_UOM_CODE";
            objPORDTLM_UOM_CODE.OnBlurEvents                = "";
            objPORDTLM_UOM_CODE.Length                      = 6;
            objPORDTLM_UOM_CODE.Height                      = 0;
            objPORDTLM_UOM_CODE.Decimal_Point               = 0 ;
            objPORDTLM_UOM_CODE.STATUS_CODE                 = "";
            objPORDTLM_UOM_CODE.Compulsory                  = false;
            objPORDTLM_UOM_CODE.Caption                     = _Captions.Caption(UID_CODE,"lbl_UOM_CODE");
            objPORDTLM_UOM_CODE.COLSPAN                     = 1;
            objPORDTLM_UOM_CODE.ROWSPAN                     = 1;
            objPORDTLM_UOM_CODE.Index                       = 110000;
            objPORDTLM_UOM_CODE.NEW_LINE                    = true;
            objPORDTLM_UOM_CODE.NEW_CELL                    = true;
            objPORDTLM_UOM_CODE.LINE_REVEAL                 = false;
                     oXForm.AddObject(objPORDTLM_UOM_CODE);


                // UOM_CODE and PU_UOM_CODE both browse the UOM_CODE lookup on UOMTBLM.UOM_CODE,
                // and each has only an XREF blur handler.
                objPORDTLM_UOM_CODE.Browser                 = objPORDTLM_UOM_CODEBrw;
                objPORDTLM_UOM_CODEBrw.UGET_CODE                = "UOM_CODE";
                objPORDTLM_UOM_CODEBrw.Data_Viewer              = "";
                objPORDTLM_UOM_CODEBrw.ACTIVE_FIELD             = "UOMTBLM.UOM_CODE";

                objPORDTLM_UOM_CODE.OnBlurEvents            = "RefreshData('UOM_CODE','XREF','Txt_PORDTLM_UOM_CODE');";
                objPORDTLM_UOM_CODE.UGET_CODE               = "UOM_CODE";
            
            objVARIABLE_ITEM_NAME02.Name                    = "Txt_VARIABLE_ITEM_NAME02";
            objVARIABLE_ITEM_NAME02.OnBlurEvents            = "";
            objVARIABLE_ITEM_NAME02.Length                  = 40;
            objVARIABLE_ITEM_NAME02.Height                  = 0;
            objVARIABLE_ITEM_NAME02.Decimal_Point           = 0 ;
            objVARIABLE_ITEM_NAME02.STATUS_CODE             = "";
            objVARIABLE_ITEM_NAME02.Compulsory              = false;
            objVARIABLE_ITEM_NAME02.Caption                 = _Captions.Caption(UID_CODE,"lbl_ITEM_NAME02");
            objVARIABLE_ITEM_NAME02.COLSPAN                 = 4;
            objVARIABLE_ITEM_NAME02.ROWSPAN                 = 1;
            objVARIABLE_ITEM_NAME02.Index                   = 111000;
            objVARIABLE_ITEM_NAME02.NEW_LINE                = false;
            objVARIABLE_ITEM_NAME02.NEW_CELL                = true;
            objVARIABLE_ITEM_NAME02.LINE_REVEAL             = false;
                     oXForm.AddObject(objVARIABLE_ITEM_NAME02);


            
            // Both quantities allow 2 decimals in 18 characters. Only PU_REQ_QTY is compulsory and
            // carries the ADDNEW,UPDATE status.
            objPORDTLM_PU_REQ_QTY.Name                      = "Txt_PORDTLM_PU_REQ_QTY";
            objPORDTLM_PU_REQ_QTY.OnBlurEvents              = "";
            objPORDTLM_PU_REQ_QTY.Length                    = 18;
            objPORDTLM_PU_REQ_QTY.Height                    = 0;
            objPORDTLM_PU_REQ_QTY.Decimal_Point             = 2 ;
            objPORDTLM_PU_REQ_QTY.STATUS_CODE               = "ADDNEW,UPDATE";
            objPORDTLM_PU_REQ_QTY.Compulsory                = true;
            objPORDTLM_PU_REQ_QTY.Caption                   = _Captions.Caption(UID_CODE,"lbl_PU_REQ_QTY");
            objPORDTLM_PU_REQ_QTY.COLSPAN                   = 1;
            objPORDTLM_PU_REQ_QTY.ROWSPAN                   = 1;
            objPORDTLM_PU_REQ_QTY.Index                     = 112000;
            objPORDTLM_PU_REQ_QTY.NEW_LINE                  = true;
            objPORDTLM_PU_REQ_QTY.NEW_CELL                  = true;
            objPORDTLM_PU_REQ_QTY.LINE_REVEAL               = false;
                     oXForm.AddObject(objPORDTLM_PU_REQ_QTY);


            
            objPORDTLM_PO_REQ_QTY.Name                      = "Txt_PORDTLM_PO_REQ_QTY";
            objPORDTLM_PO_REQ_QTY.OnBlurEvents              = "";
            objPORDTLM_PO_REQ_QTY.Length                    = 18;
            objPORDTLM_PO_REQ_QTY.Height                    = 0;
            objPORDTLM_PO_REQ_QTY.Decimal_Point             = 2 ;
            objPORDTLM_PO_REQ_QTY.STATUS_CODE               = "";
            objPORDTLM_PO_REQ_QTY.Compulsory                = false;
            objPORDTLM_PO_REQ_QTY.Caption                   = _Captions.Caption(UID_CODE,"lbl_PO_REQ_QTY");
            objPORDTLM_PO_REQ_QTY.COLSPAN                   = 1;
            objPORDTLM_PO_REQ_QTY.ROWSPAN                   = 1;
            objPORDTLM_PO_REQ_QTY.Index                     = 113000;
            objPORDTLM_PO_REQ_QTY.NEW_LINE                  = false;
            objPORDTLM_PO_REQ_QTY.NEW_CELL                  = true;
            objPORDTLM_PO_REQ_QTY.LINE_REVEAL               = false;
                     oXForm.AddObject(objPORDTLM_PO_REQ_QTY);


            
            objPORDTLM_UOM_XCHG.Name                        = "Txt_PORDTLM_UOM_XCHG";
            objPORDTLM_UOM_XCHG.OnBlurEvents                = "";
            objPORDTLM_UOM_XCHG.Length                      = 15;
            objPORDTLM_UOM_XCHG.Height                      = 0;
            // The exchange factor and PU_UNIT_PRICE use 5 decimals, while PO_UNIT_PRICE below uses
            // 4. Changing these affects only the input format; setValue's conversion is the same
            // for all three.
            objPORDTLM_UOM_XCHG.Decimal_Point               = 5 ;
            objPORDTLM_UOM_XCHG.STATUS_CODE                 = "";
            objPORDTLM_UOM_XCHG.Compulsory                  = false;
            objPORDTLM_UOM_XCHG.Caption                     = _Captions.Caption(UID_CODE,"lbl_UOM_XCHG");
            objPORDTLM_UOM_XCHG.COLSPAN                     = 1;
            objPORDTLM_UOM_XCHG.ROWSPAN                     = 1;
            objPORDTLM_UOM_XCHG.Index                       = 114000;
            objPORDTLM_UOM_XCHG.NEW_LINE                    = false;
            objPORDTLM_UOM_XCHG.NEW_CELL                    = true;
            objPORDTLM_UOM_XCHG.LINE_REVEAL                 = false;
                     oXForm.AddObject(objPORDTLM_UOM_XCHG);


            
            objPORDTLM_PU_UNIT_PRICE.Name                   = "Txt_PORDTLM_PU_UNIT_PRICE";
            objPORDTLM_PU_UNIT_PRICE.OnBlurEvents           = "";
            objPORDTLM_PU_UNIT_PRICE.Length                 = 15;
            objPORDTLM_PU_UNIT_PRICE.Height                 = 0;
            objPORDTLM_PU_UNIT_PRICE.Decimal_Point          = 5 ;
            objPORDTLM_PU_UNIT_PRICE.STATUS_CODE            = "ADDNEW,UPDATE";
            objPORDTLM_PU_UNIT_PRICE.Compulsory             = true;
            objPORDTLM_PU_UNIT_PRICE.Caption                = _Captions.Caption(UID_CODE,"lbl_PU_UNIT_PRICE");
            objPORDTLM_PU_UNIT_PRICE.COLSPAN                = 1;
            objPORDTLM_PU_UNIT_PRICE.ROWSPAN                = 1;
            objPORDTLM_PU_UNIT_PRICE.Index                  = 115000;
            objPORDTLM_PU_UNIT_PRICE.NEW_LINE               = true;
            objPORDTLM_PU_UNIT_PRICE.NEW_CELL               = true;
            objPORDTLM_PU_UNIT_PRICE.LINE_REVEAL            = false;
                     oXForm.AddObject(objPORDTLM_PU_UNIT_PRICE);


            
            objPORDTLM_PO_UNIT_PRICE.Name                   = "Txt_PORDTLM_PO_UNIT_PRICE";
            objPORDTLM_PO_UNIT_PRICE.OnBlurEvents           = "";
            objPORDTLM_PO_UNIT_PRICE.Length                 = 15;
            objPORDTLM_PO_UNIT_PRICE.Height                 = 0;
            objPORDTLM_PO_UNIT_PRICE.Decimal_Point          = 4 ;
            objPORDTLM_PO_UNIT_PRICE.STATUS_CODE            = "";
            objPORDTLM_PO_UNIT_PRICE.Compulsory             = false;
            objPORDTLM_PO_UNIT_PRICE.Caption                = _Captions.Caption(UID_CODE,"lbl_PO_UNIT_PRICE");
            objPORDTLM_PO_UNIT_PRICE.COLSPAN                = 1;
            objPORDTLM_PO_UNIT_PRICE.ROWSPAN                = 1;
            objPORDTLM_PO_UNIT_PRICE.Index                  = 116000;
            objPORDTLM_PO_UNIT_PRICE.NEW_LINE               = false;
            objPORDTLM_PO_UNIT_PRICE.NEW_CELL               = true;
            objPORDTLM_PO_UNIT_PRICE.LINE_REVEAL            = false;
                     oXForm.AddObject(objPORDTLM_PO_UNIT_PRICE);


            
            objPORDTLM_PU_UOM_CODE.Name                     = "Txt_PORDTLM_PU_UOM_CODE";
            objPORDTLM_PU_UOM_CODE.OnBlurEvents             = "";
            objPORDTLM_PU_UOM_CODE.Length                   = 6;
            objPORDTLM_PU_UOM_CODE.Height                   = 0;
            objPORDTLM_PU_UOM_CODE.Decimal_Point            = 0 ;
            // Carries the ADDNEW,UPDATE status but is not compulsory, unlike the unit price before
            // it.
            objPORDTLM_PU_UOM_CODE.STATUS_CODE              = "ADDNEW,UPDATE";
            objPORDTLM_PU_UOM_CODE.Compulsory               = false;
            objPORDTLM_PU_UOM_CODE.Caption                  = _Captions.Caption(UID_CODE,"lbl_PU_UOM_CODE");
            objPORDTLM_PU_UOM_CODE.COLSPAN                  = 1;
            objPORDTLM_PU_UOM_CODE.ROWSPAN                  = 1;
            objPORDTLM_PU_UOM_CODE.Index                    = 117000;
            objPORDTLM_PU_UOM_CODE.NEW_LINE                 = false;
            objPORDTLM_PU_UOM_CODE.NEW_CELL                 = true;
            objPORDTLM_PU_UOM_CODE.LINE_REVEAL              = false;
                     oXForm.AddObject(objPORDTLM_PU_UOM_CODE);


                objPORDTLM_PU_UOM_CODE.Browser              = objPORDTLM_PU_UOM_CODEBrw;
                objPORDTLM_PU_UOM_CODEBrw.UGET_CODE             = "UOM_CODE";
                objPORDTLM_PU_UOM_CODEBrw.Data_Viewer           = "";
                objPORDTLM_PU_UOM_CODEBrw.ACTIVE_FIELD          = "UOMTBLM.UOM_CODE";

                objPORDTLM_PU_UOM_CODE.OnBlurEvents         = "RefreshData('UOM_CODE','XREF','Txt_PORDTLM_PU_UOM_CODE');";
                objPORDTLM_PU_UOM_CODE.UGET_CODE            = "UOM_CODE";
            
            objPORDTLM_PO_REQ_DATE.Name                     = "Txt_PORDTLM_PO_REQ_DATE";
            objPORDTLM_PO_REQ_DATE.OnBlurEvents             = "";
            // Length 0 on the date box. Its width is left to the box type.
            objPORDTLM_PO_REQ_DATE.Length                   = 0;
            objPORDTLM_PO_REQ_DATE.Height                   = 0;
            objPORDTLM_PO_REQ_DATE.Decimal_Point            = 0 ;
            objPORDTLM_PO_REQ_DATE.STATUS_CODE              = "ADDNEW,UPDATE";
            objPORDTLM_PO_REQ_DATE.Compulsory               = true;
            objPORDTLM_PO_REQ_DATE.Caption                  = _Captions.Caption(UID_CODE,"lbl_PO_REQ_DATE");
            objPORDTLM_PO_REQ_DATE.COLSPAN                  = 1;
            objPORDTLM_PO_REQ_DATE.ROWSPAN                  = 1;
            objPORDTLM_PO_REQ_DATE.Index                    = 118000;
            objPORDTLM_PO_REQ_DATE.NEW_LINE                 = true;
            objPORDTLM_PO_REQ_DATE.NEW_CELL                 = true;
            objPORDTLM_PO_REQ_DATE.LINE_REVEAL              = false;

            // Uses the one-argument Caption overload, so this title is looked up without the panel
            // code.
            objPORDTLM_PO_REQ_DATE.Title                    = _Captions.Caption("lbl_Date_Column_Title");
                 oXForm.AddObject(objPORDTLM_PO_REQ_DATE);


            
            objVARIABLE_CCY_CODE.Name                       = "Txt_VARIABLE_CCY_CODE";
            objVARIABLE_CCY_CODE.OnBlurEvents               = "";
            objVARIABLE_CCY_CODE.Length                     = 10;
            objVARIABLE_CCY_CODE.Height                     = 0;
            objVARIABLE_CCY_CODE.Decimal_Point              = 0 ;
            objVARIABLE_CCY_CODE.STATUS_CODE                = "";
            objVARIABLE_CCY_CODE.Compulsory                 = false;
            objVARIABLE_CCY_CODE.Caption                    = _Captions.Caption(UID_CODE,"lbl_CCY_CODE");
            objVARIABLE_CCY_CODE.COLSPAN                    = 1;
            objVARIABLE_CCY_CODE.ROWSPAN                    = 1;
            objVARIABLE_CCY_CODE.Index                      = 119000;
            objVARIABLE_CCY_CODE.NEW_LINE                   = false;
            objVARIABLE_CCY_CODE.NEW_CELL                   = true;
            objVARIABLE_CCY_CODE.LINE_REVEAL                = false;
                     oXForm.AddObject(objVARIABLE_CCY_CODE);


            
            // TRANS_UDFX3 browses COLOR_CODE on COLORTM.COLOR_CODE, and TRANS_UDFX4 below browses
            // SIZE_CODE on SIZECDM.SIZE_CODE. Both are 6 characters long.
            objPORDTLM_TRANS_UDFX3.Name                     = "Txt_PORDTLM_TRANS_UDFX3";
            objPORDTLM_TRANS_UDFX3.OnBlurEvents             = "";
            objPORDTLM_TRANS_UDFX3.Length                   = 6;
            objPORDTLM_TRANS_UDFX3.Height                   = 0;
            objPORDTLM_TRANS_UDFX3.Decimal_Point            = 0 ;
            objPORDTLM_TRANS_UDFX3.STATUS_CODE              = "ADDNEW,UPDATE";
            objPORDTLM_TRANS_UDFX3.Compulsory               = false;
            objPORDTLM_TRANS_UDFX3.Caption                  = _Captions.Caption(UID_CODE,"lbl_TRANS_UDFX3");
            objPORDTLM_TRANS_UDFX3.COLSPAN                  = 1;
            objPORDTLM_TRANS_UDFX3.ROWSPAN                  = 1;
            objPORDTLM_TRANS_UDFX3.Index                    = 120000;
            objPORDTLM_TRANS_UDFX3.NEW_LINE                 = false;
            objPORDTLM_TRANS_UDFX3.NEW_CELL                 = true;
            objPORDTLM_TRANS_UDFX3.LINE_REVEAL              = false;
                     oXForm.AddObject(objPORDTLM_TRANS_UDFX3);


                objPORDTLM_TRANS_UDFX3.Browser              = objPORDTLM_TRANS_UDFX3Brw;
                objPORDTLM_TRANS_UDFX3Brw.UGET_CODE             = "COLOR_CODE";
                objPORDTLM_TRANS_UDFX3Brw.Data_Viewer           = "";
                objPORDTLM_TRANS_UDFX3Brw.ACTIVE_FIELD          = "COLORTM.COLOR_CODE";

                objPORDTLM_TRANS_UDFX3.OnBlurEvents         = "RefreshData('COLOR_CODE','XREF','Txt_PORDTLM_TRANS_UDFX3');";
                objPORDTLM_TRANS_UDFX3.UGET_CODE            = "COLOR_CODE";
            
            objPORDTLM_TRANS_UDFX4.Name                     = "Txt_PORDTLM_TRANS_UDFX4";
            objPORDTLM_TRANS_UDFX4.OnBlurEvents             = "";
            objPORDTLM_TRANS_UDFX4.Length                   = 6;
            objPORDTLM_TRANS_UDFX4.Height                   = 0;
            objPORDTLM_TRANS_UDFX4.Decimal_Point            = 0 ;
            objPORDTLM_TRANS_UDFX4.STATUS_CODE              = "ADDNEW,UPDATE";
            objPORDTLM_TRANS_UDFX4.Compulsory               = false;
            objPORDTLM_TRANS_UDFX4.Caption                  = _Captions.Caption(UID_CODE,"lbl_TRANS_UDFX4");
            objPORDTLM_TRANS_UDFX4.COLSPAN                  = 1;
            objPORDTLM_TRANS_UDFX4.ROWSPAN                  = 1;
            objPORDTLM_TRANS_UDFX4.Index                    = 121000;
            objPORDTLM_TRANS_UDFX4.NEW_LINE                 = false;
            objPORDTLM_TRANS_UDFX4.NEW_CELL                 = true;
            objPORDTLM_TRANS_UDFX4.LINE_REVEAL              = false;
                     oXForm.AddObject(objPORDTLM_TRANS_UDFX4);


                objPORDTLM_TRANS_UDFX4.Browser              = objPORDTLM_TRANS_UDFX4Brw;
                objPORDTLM_TRANS_UDFX4Brw.UGET_CODE             = "SIZE_CODE";
                objPORDTLM_TRANS_UDFX4Brw.Data_Viewer           = "";
                objPORDTLM_TRANS_UDFX4Brw.ACTIVE_FIELD          = "SIZECDM.SIZE_CODE";

                objPORDTLM_TRANS_UDFX4.OnBlurEvents         = "RefreshData('SIZE_CODE','XREF','Txt_PORDTLM_TRANS_UDFX4');";
                objPORDTLM_TRANS_UDFX4.UGET_CODE            = "SIZE_CODE";
            
            objPORDTLM_PO_DT_RMKS.Name                      = "Txt_PORDTLM_PO_DT_RMKS";
            objPORDTLM_PO_DT_RMKS.OnBlurEvents              = "";
            objPORDTLM_PO_DT_RMKS.Length                    = 80;
            objPORDTLM_PO_DT_RMKS.Height                    = 0;
            objPORDTLM_PO_DT_RMKS.Decimal_Point             = 0 ;
            objPORDTLM_PO_DT_RMKS.STATUS_CODE               = "ADDNEW,UPDATE";
            objPORDTLM_PO_DT_RMKS.Compulsory                = false;
            objPORDTLM_PO_DT_RMKS.Caption                   = _Captions.Caption(UID_CODE,"lbl_PO_DT_RMKS");
            objPORDTLM_PO_DT_RMKS.COLSPAN                   = 4;
            objPORDTLM_PO_DT_RMKS.ROWSPAN                   = 1;
            objPORDTLM_PO_DT_RMKS.Index                     = 122000;
            objPORDTLM_PO_DT_RMKS.NEW_LINE                  = true;
            objPORDTLM_PO_DT_RMKS.NEW_CELL                  = true;
            objPORDTLM_PO_DT_RMKS.LINE_REVEAL               = false;
                     oXForm.AddObject(objPORDTLM_PO_DT_RMKS);


            // Loads the custom field rows for this UID. Each row becomes one control, added in row
            // order after the 21 fixed controls.
            objZZCDF.Process();
            // The type code picks the control: D gives a date box, L a check box and N a float
            // box. Any other value, including an empty one, gives a text box.
            foreach(VContexts VContext in objZZCDF.ZZCDFS)
            {
                if(VContext.getValue("CDF_TP_CODE") == "D")
                {
                    _ZZCDFControls.Add(new WebDateBox());
                }
                else if(VContext.getValue("CDF_TP_CODE") == "L")
                {
                    _ZZCDFControls.Add(new WebCheckBox());
                }
                else if(VContext.getValue("CDF_TP_CODE") == "N")
                {
                    _ZZCDFControls.Add(new WebFloatBox());
                }
                else
                {
                    _ZZCDFControls.Add(new WebTextBox());
                }

                // The new control is always the last list element, so Count - 1 addresses it. For
                // example, a row with CDF_CODE "A1" produces the name "Txt_CDF_A1". Its Index
                // comes from ORDINAL, so where it sits among the fixed 102000–122000 indexes
                // depends on the data.
                _ZZCDFControls[_ZZCDFControls.Count - 1].Name         = "Txt_CDF_" + VContext.getValue("CDF_CODE");
                _ZZCDFControls[_ZZCDFControls.Count - 1].Length       = VContext.getInteger("CDF_LENGTH");
                _ZZCDFControls[_ZZCDFControls.Count - 1].Height       = 1;
                _ZZCDFControls[_ZZCDFControls.Count - 1].Decimal_Point= VContext.getInteger("DECIMAL_POINT");
                _ZZCDFControls[_ZZCDFControls.Count - 1].STATUS_CODE  = VContext.getValue("STATUS_CODE");
                // A custom field is compulsory exactly when its column is not nullable.
                _ZZCDFControls[_ZZCDFControls.Count - 1].Compulsory   = !VContext.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is translated through the caption store. Otherwise the
                // row's CDF_NAME01 is shown as the caption as it stands.
                if(VContext.getValue("LABEL_ID") != "")
                {
                    _ZZCDFControls[_ZZCDFControls.Count - 1].Caption   = _Captions.Caption(UID_CODE,VContext.getValue("LABEL_ID"));
                }
                else
                {
                    _ZZCDFControls[_ZZCDFControls.Count - 1].Caption   = VContext.getValue("CDF_NAME01");
                }
                _ZZCDFControls[_ZZCDFControls.Count - 1].COLSPAN      = 1;
                _ZZCDFControls[_ZZCDFControls.Count - 1].ROWSPAN      = 1;
                _ZZCDFControls[_ZZCDFControls.Count - 1].Index        = VContext.getInteger("ORDINAL");
                _ZZCDFControls[_ZZCDFControls.Count - 1].NEW_LINE     = true;
                _ZZCDFControls[_ZZCDFControls.Count - 1].NEW_CELL     = true;
                _ZZCDFControls[_ZZCDFControls.Count - 1].LINE_REVEAL  = false;

                oXForm.AddObject(_ZZCDFControls[_ZZCDFControls.Count - 1]);
            }
                    

            #region All transactions authorized ... 
			// All security, right, stage and audit captions are attached only when this user
			// passes the SECURITY_CODE access check for this UID. NEW_LINE is true on every other
			// caption, which places them in pairs.
			if(_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE"))
			{
            objPORDTLM_USECURITY_CODE1.NEW_LINE                     = true;
            objPORDTLM_USECURITY_CODE1.Name                         = "Txt_PORDTLM_USECURITY_CODE1";
            objPORDTLM_USECURITY_CODE1.Caption                      = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
            oXForm.AuthObject(objPORDTLM_USECURITY_CODE1);
            
            objPORDTLM_USECURITY_CODE2.Name                         = "Txt_PORDTLM_USECURITY_CODE2";
            objPORDTLM_USECURITY_CODE2.Caption                      = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
            oXForm.AuthObject(objPORDTLM_USECURITY_CODE2);
            
            objPORDTLM_USECURITY_CODE3.NEW_LINE                     = true;
            objPORDTLM_USECURITY_CODE3.Name                         = "Txt_PORDTLM_USECURITY_CODE3";
            objPORDTLM_USECURITY_CODE3.Caption                      = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
            oXForm.AuthObject(objPORDTLM_USECURITY_CODE3);
            
            objPORDTLM_USECURITY_CODE4.Name                         = "Txt_PORDTLM_USECURITY_CODE4";
            objPORDTLM_USECURITY_CODE4.Caption                      = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
            oXForm.AuthObject(objPORDTLM_USECURITY_CODE4);
            
            objPORDTLM_USECURITY_CODE5.NEW_LINE                     = true;
            objPORDTLM_USECURITY_CODE5.Name                         = "Txt_PORDTLM_USECURITY_CODE5";
            objPORDTLM_USECURITY_CODE5.Caption                      = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
            oXForm.AuthObject(objPORDTLM_USECURITY_CODE5);
            
            objPORDTLM_USECURITY_CODE6.Name                         = "Txt_PORDTLM_USECURITY_CODE6";
            objPORDTLM_USECURITY_CODE6.Caption                      = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
            oXForm.AuthObject(objPORDTLM_USECURITY_CODE6);
            
            objPORDTLM_USECURITY_RIGHT.NEW_LINE                     = true;
            objPORDTLM_USECURITY_RIGHT.Name                         = "Txt_PORDTLM_USECURITY_RIGHT";
            objPORDTLM_USECURITY_RIGHT.Caption                      = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
            oXForm.AuthObject(objPORDTLM_USECURITY_RIGHT);

            // NEW_LINE is false, so the stage caption follows USECURITY_RIGHT on the same line.
            objPORDTLM_USTAGE_CODE.NEW_LINE                         = false;
            objPORDTLM_USTAGE_CODE.Name                             = "Txt_PORDTLM_USTAGE_CODE";
            objPORDTLM_USTAGE_CODE.Caption                          = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
            oXForm.AuthObject(objPORDTLM_USTAGE_CODE);

            objPORDTLM_UZADD_DATE.NEW_LINE                          = true;
            objPORDTLM_UZADD_DATE.Name                              = "Txt_PORDTLM_UZADD_DATE";
            objPORDTLM_UZADD_DATE.Caption                           = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
            oXForm.AuthObject(objPORDTLM_UZADD_DATE);
            
            objPORDTLM_UZADD_USER.Name                              = "Txt_PORDTLM_UZADD_USER";
            objPORDTLM_UZADD_USER.Caption                           = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
            oXForm.AuthObject(objPORDTLM_UZADD_USER);
            
            objPORDTLM_UZCHG_DATE.NEW_LINE                          = true;
            objPORDTLM_UZCHG_DATE.Name                              = "Txt_PORDTLM_UZCHG_DATE";
            objPORDTLM_UZCHG_DATE.Caption                           = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
            oXForm.AuthObject(objPORDTLM_UZCHG_DATE);
            
            objPORDTLM_UZCHG_USER.Name                              = "Txt_PORDTLM_UZCHG_USER";
            objPORDTLM_UZCHG_USER.Caption                           = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
            oXForm.AuthObject(objPORDTLM_UZCHG_USER);
            }

            // Added outside the permission block with status HIDDEN, so it is on the form for
            // every user.
            objDATA_VFS_UXDIR_CODE.Name                         = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption                      = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL                     = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE                     = true;
            objDATA_VFS_UXDIR_CODE.Index                        = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE                  = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

            // Also outside the permission block. Its text is the fixed panel code, not a value
            // from the entity.
            objPORDTLM_XUID_CODE.NEW_LINE                           = true;
            objPORDTLM_XUID_CODE.Name                               = "Txt_PORDTLM_XUID_CODE";
            objPORDTLM_XUID_CODE.Caption                            = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
            objPORDTLM_XUID_CODE.Text                               = "UID02808B";
            oXForm.AuthObject(objPORDTLM_XUID_CODE);
			#endregion All transactions authorized ... 



            // Runs after every fixed, custom and authorized control is on the form, so the
            // dependencies can cover all of them.
            objXDepend.Process();
            oXForm.AddXDepend(objXDepend.Depends);
            
            // The form goes to the window only after all of its controls and dependencies are in
            // place.
            oWindow.AddWebForm(oXForm);


            #region Prepare Grid Print Area ...

            // The grid uses the same query code QID02808B that was stored in the status bag, shows
            // 15 rows per page and is told to render. Its own OnInit gets the HttpContext before
            // the lookup flag is set.
            _WebCellsPanel.ZZMUKI_EDITION                       = IXLELIN_EDITION;
            _WebCellsPanel.Name                                 = "Wxf";
            _WebCellsPanel.UID_CODE                             = UID_CODE;
            _WebCellsPanel.USQL_CODE                            = "QID02808B";
            _WebCellsPanel.STATUS_CODE                          = "VIEW";
            _WebCellsPanel.IsRender                             = true;
            _WebCellsPanel.DbName                               = DbName;
            _WebCellsPanel.PageSize                             = 15;
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up                           = true;
            
            // USQL_CODE was set to a non-empty value just above, so the grid is registered with
            // the window here.
            if(_WebCellsPanel.USQL_CODE != "") oWindow.AddWxfPanel(_WebCellsPanel);
            #endregion Prepare Grid Print Area ...
            

            // DbName is set again and the window's OnInit runs last, after its panels, lookup,
            // form and grid have been added.
            oWindow.DbName                                      = DbName;
            oWindow.OnInit(objHttpContext);

        }
        #endregion On Initialize 

        #region On Render
        /// <summary>
        /// Writes the grid's view status and the stage into the panel store, builds the toolbar
        /// from the entity's data status, and stores the view status and stage back into the status
        /// bag. It then sets up the grid with the PO filter and any quick search, processes it and
        /// renders the window. OnInit must have run first, because Trans, the window and the grid
        /// are set up there.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // The view_status key takes the grid's VIEW_STATUS, and the stage key takes the stage
            // read from the bag in OnInit.
            objWebPanels.setValue(UID_CODE, "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels[UID_CODE, "stage"] = ZZVIEW_STAGEU_CODE;

                // The button set BASIC_POST; depends on the entity's DATA_STATUS_CODE. Its
                // XWebBTNS replaces objWebBTNS, which is the button set added to the window below.
                dbToolbar loToolbar = new dbToolbar();
                loToolbar.BTNS_CODE = "BASIC_POST;";
                loToolbar.UID_CODE = UID_CODE;
                loToolbar.Trans = Trans;
                loToolbar.DATA_STATUS_CODE = _UID02808BEntity.DATA_STATUS_CODE;
                loToolbar.Process();
                objWebBTNS = loToolbar.XWebBTNS;

            // Function-class buttons for two codes joined by a semicolon. They use the same data
            // status as the toolbar.
            ZZBTNS objZZBTNS_FUNS                               = new ZZBTNS();
            objZZBTNS_FUNS.BTNS_CODE                            = "UID02808B_FUNS;Basic_VFS";
            objZZBTNS_FUNS.UID_CODE                             = UID_CODE;
            objZZBTNS_FUNS.BTN_CLASS_CODE                       = "FUNS";
            objZZBTNS_FUNS.DATA_STATUS_CODE                = _UID02808BEntity.DATA_STATUS_CODE;
            objZZBTNS_FUNS.Trans                                = Trans;
            objZZBTNS_FUNS.Process();
                

            // Print-class buttons. Unlike the other two sets, they also take the current view
            // stage.
            ZZBTNS objZZBTNS                                    = new ZZBTNS();
            objZZBTNS.BTNS_CODE                                 = "ADVANCE;UID02808B";
            objZZBTNS.UID_CODE                                  = UID_CODE;
            objZZBTNS.BTN_CLASS_CODE                            = "PRINT";
            objZZBTNS.VIEW_STAGEU_CODE                          = ZZVIEW_STAGEU_CODE;
            objZZBTNS.Trans                                     = Trans;
            objZZBTNS.DATA_STATUS_CODE                      = _UID02808BEntity.DATA_STATUS_CODE;
            objZZBTNS.Process();
            
            oWindow.AddToolBar(objWebBTNS);

            // Writing the status and stage back into the bag passes them on through the window's
            // status. OnInit reads the same keys on the next request.
            objPORDTLM_USTAGE_CODE.Text                     = ZZVIEW_STAGEU_CODE;
            _STATUS_DATA["ZZVIEW_STATUS_CODE"]              = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"]              = ZZVIEW_STAGEU_CODE;


            oWindow.VIEW_STATUS_CODE                        = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE                        = ZZVIEW_STAGEU_CODE;

            _WebCellsPanel.Trans                            = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE                 = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE                 = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs                      = ZZEventArgs;
            // The grid gets the entity's PK_DATA as its pointer value, so a row set by the caller
            // through Entity reaches the grid.
            _WebCellsPanel.Pointer_Value                    = _UID02808BEntity.PK_DATA;

            if(_WebCellsPanel.USQL_CODE != "")
            {
                // Restricts the grid to PORDTLM rows whose PO_NO matches the value panel UID02808A
                // stored under XPO_NO. If that entry is empty, the value passed is whatever the
                // store returns for it.
                _WebCellsPanel.AddSimpleWhereClause("PORDTLM","PO_NO", objWebPanels["UID02808A","XPO_NO"]);


                // A quick search applies only when both a column option and search text are
                // non-empty. Otherwise the grid shows just the PO-filtered rows.
                if(_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Builds the list ";PORDTLM.PO_NO;PORDTLM.PO_DT;…;PORDTLM.PO_DT_RMKS" with a
                    // leading semicolon. It is the same eight columns as the option list in
                    // OnInit.
                    string _quick_fields                            = "";
                    _quick_fields                                   += ";PORDTLM.PO_NO";
                    _quick_fields                                   += ";PORDTLM.PO_DT";
                    _quick_fields                                   += ";PORDTLM.ITEM_NO";
                    _quick_fields                                   += ";PORDTLM.UOM_CODE";
                    _quick_fields                                   += ";PORDTLM.PU_UOM_CODE";
                    _quick_fields                                   += ";PORDTLM.TRANS_UDFX3";
                    _quick_fields                                   += ";PORDTLM.TRANS_UDFX4";
                    _quick_fields                                   += ";PORDTLM.PO_DT_RMKS";
                ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);

                    // Three cases. Option text that contains a semicolon is already a column list
                    // and is searched in any-column mode. The exact value ZZLOOKUP_ANY_COLUMN
                    // expands to the eight columns. Anything else is treated as one column, so
                    // option "PORDTLM.ITEM_NO" with text "A12" calls AddXWhereClause("",
                    // "PORDTLM.ITEM_NO", "A12").
                    if(_WebOption.Text.IndexOf(";") >= 0)
                    {
                    _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text,_WebLookup.Text);
                    }
                    else if(_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                    _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_quick_fields,_WebLookup.Text);
                    }
                    else
                    {
                    _WebCellsPanel.AddXWhereClause("",_WebOption.Text,_WebLookup.Text);
                    }
                }
            }
            // Runs after the PO filter and any quick-search clause have been added, so the query
            // uses both.
            _WebCellsPanel.Process();
            
            // The window gets the status bag with the view values just written, plus the
            // Exceptions list. It renders with an empty template.
            oWindow.WindowsStatus                           = _STATUS_DATA;

            oWindow.UID_CODE                                = UID_CODE;
            oWindow.Template                                = "";
            oWindow.Trans                                   = Trans;
            oWindow.Exceptions                              = Exceptions;
            oWindow.Render(objTextWriter);            
        }
        #endregion On Render

		#region All Get and Set Values
		/// <summary>
		/// Swapping the entity replaces the instance that setValue fills, getValue reads, and
		/// Render uses for DATA_STATUS_CODE and PK_DATA.
		/// </summary>
		public UID02808BE Entity
		{
		  get { return _UID02808BEntity;}
		  set 
          { 
              _UID02808BEntity = value;
          }
		}

        /// <summary>
        /// Reads and writes the lookup's search text. A non-empty value, together with ZZWebOption,
        /// triggers the quick-search filter in Render.
        /// </summary>
        public string ZZLookup
        {
            get{ return _WebLookup.Text;}
            set{ _WebLookup.Text = value;}
        }

        /// <summary>
        /// The chosen search column or column list. Render branches on whether it contains a
        /// semicolon or equals ZZLOOKUP_ANY_COLUMN.
        /// </summary>
        public string ZZWebOption
        {
            get{ return _WebOption.Text;}
            set{ _WebOption.Text = value;}
        }

        /// <summary>
        /// OnInit replaces this store with the tab's panels, so a value assigned before OnInit is
        /// discarded.
        /// </summary>
        public WebPanels ZZPanels
        {
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }

        /// <summary>
        /// OnInit overwrites this with ZZGeneral.DbName() before creating Trans.
        /// </summary>
        public string DbName
        {
            get { return _DbName; }
            set { _DbName = value; }
        }
        /// <summary>
        /// OnInit sets it from the status bag. It then keys the live-management lookup and is given
        /// to _Convert and the window.
        /// </summary>
        public string ZZLiveBlock
        {
            get { return _ZZLiveBlock; }
            set { _ZZLiveBlock = value; }
        }
        /// <summary>
        /// OnInit fills it from the live block. The SECURITY_CODE permission check uses it.
        /// </summary>
        public string ZZLOGON_ID
        {
            get { return _ZZLOGON_ID; }
            set { _ZZLOGON_ID = value; }
        }

        /// <summary>
        /// Filled from the status bag entry ZZEventOpts in OnInit.
        /// </summary>
        public string ZZEventOpts
        {
            get { return _ZZEventOpts; }
            set { _ZZEventOpts = value; }
        }
        /// <summary>
        /// Read from the bag in OnInit and written back in Render, which also passes it to the
        /// window and the grid.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            get { return _ZZVIEW_STATUS_CODE; }
            set { _ZZVIEW_STATUS_CODE = value; }
        }
        /// <summary>
        /// Read from the bag in OnInit. Render uses it for the stage caption, the print buttons,
        /// the window, the grid and the bag.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            get { return _ZZVIEW_STAGEU_CODE; }
            set { _ZZVIEW_STAGEU_CODE = value; }
        }
        
        public string ZZEventStatus
        {
            get { return _ZZEventStatus; }
            set { _ZZEventStatus = value; }
        }
        public string ZZEventStage
        {
            get { return _ZZEventStage; }
            set { _ZZEventStage = value; }
        }
        /// <summary>
        /// Filled from the bag in OnInit and passed to the grid's ZZEventArgs in Render.
        /// </summary>
        public string ZZEventArgs
        {
            get { return _ZZEventArgs; }
            set { _ZZEventArgs = value; }
        }

        /// <summary>
        /// Set from the status bag in OnInit, or from the live block when the bag value is empty,
        /// and then given to the window.
        /// </summary>
        public string LOGON_LANG
        {
            get { return _LOGON_LANG; }
            set { _LOGON_LANG = value; }
        }
        /// <summary>
        /// Only stored here. Nothing in this class reads it.
        /// </summary>
        public string ATVT_CODE
        {
            get { return _ATVT_CODE;}
            set { _ATVT_CODE = value;}
        }
        /// <summary>
        /// Starts as "NONE" and is kept apart from the entity's DATA_STATUS_CODE, which is the
        /// value the toolbars use.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE;}
            set { _DATA_STATUS_CODE = value;}
        }
		#endregion All Get and Set Values

    }
}
