/*
 * Drives one data-entry panel for purchase order detail records, with the business object
 * _UID02808BM doing the data work and the view _UID02808BV holding page state. OnInit reads the
 * request into the view and copies its database name, event arguments, status code and logon id
 * outward; Process then opens a writable StreamContext on that database, hands it to the business
 * object and calls base.Process between that setup and the final Close. Each handler sends the
 * view's entity to the business object and copies the returned entity back only when it passed,
 * but always copies back its exception list. Render writes the view out.
 */
using System;
using System.Web;
using System.Web.UI;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;

using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    public class UID02808BUI : BaseAction
    {
        
        /// <summary>
        /// Source tag passed to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02808BC";
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Shared by OnRetrieve and OnUserDef; each of them overwrites UDEF_CODE first, but Data
        /// entries set by a LOOKUP call are not cleared here.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        private UID02808BM _UID02808BM = new UID02808BM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel objWebCellsPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();
        private UID02808BV _UID02808BV = new UID02808BV();

        public UID02808BUI()
        {            
        }

        /// <summary>
        /// cDefined_Code chooses how lookup settings or key values are prepared before
        /// _UID02808BM.Retrieves runs; codes other than LOOKUP, PICKUP and ACTIVETAB skip straight
        /// to the common retrieve.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {                    
            _XEventArgs.UDEF_CODE = cDefined_Code;
            UID02808BE oObject = _UID02808BV.Entity;
         
            if (cDefined_Code == "LOOKUP")
            {
                // An empty option means no column was picked, so the lookup falls back to the
                // PO_DT column in the else branch.
                if (_UID02808BV.ZZWebOption != "")
                {
                    if (_UID02808BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02808BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02808BV.ZZWebOption;
                        // Saved under the "UID02808B" panel key so that a later ACTIVETAB call can
                        // restore the same lookup text and column.
                        _UID02808BV.ZZPanels["UID02808B", "lookup"] = _UID02808BV.ZZLookup;
                        _UID02808BV.ZZPanels["UID02808B", "column"] = _UID02808BV.ZZWebOption;
                    }
                    else
                    {
                        // Builds a semicolon list with a leading separator, giving
                        // ";PORDTLM.PO_NO;PORDTLM.PO_DT;...;PORDTLM.PO_DT_RMKS" with eight
                        // columns, which is sent as the lookup column name.
                        string cLookupColumns = "";
                        cLookupColumns = cLookupColumns + ";PORDTLM.PO_NO";
cLookupColumns = cLookupColumns + ";PORDTLM.PO_DT";
cLookupColumns = cLookupColumns + ";PORDTLM.ITEM_NO";
cLookupColumns = cLookupColumns + ";PORDTLM.UOM_CODE";
cLookupColumns = cLookupColumns + ";PORDTLM.PU_UOM_CODE";
cLookupColumns = cLookupColumns + ";PORDTLM.TRANS_UDFX3";
cLookupColumns = cLookupColumns + ";PORDTLM.TRANS_UDFX4";
cLookupColumns = cLookupColumns + ";PORDTLM.PO_DT_RMKS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02808BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cLookupColumns;
                        _UID02808BV.ZZPanels["UID02808B", "lookup"] = _UID02808BV.ZZLookup;
                        // The marker is stored rather than the expanded list, so restoring it and
                        // looking up again sends the marker back through this branch.
                        _UID02808BV.ZZPanels["UID02808B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02808BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "PO_DT";
                    _UID02808BV.ZZPanels["UID02808B", "lookup"] = _UID02808BV.ZZLookup;
                    // ZZWebOption is empty in this branch, so the saved column stays empty even
                    // though the query used PO_DT.
                    _UID02808BV.ZZPanels["UID02808B", "column"] = _UID02808BV.ZZWebOption;
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is read as '|'-separated name=value pairs whose values are
                // Base64-decoded, and the PO_DT value becomes the key to retrieve.
                Ixlelin.Framework.Util.Spliter spEventOpts = new Ixlelin.Framework.Util.Spliter(_UID02808BV.ZZEventOpts);
                
                spEventOpts.Separator = '|';
                spEventOpts.Separatorb = '=';
                spEventOpts.DecodeBase64 = true;
                spEventOpts.Split();
                oObject.PO_DT = spEventOpts["PO_DT"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {

                // Restores the lookup text, column and stage saved in panel storage, so switching
                // back to this tab shows the earlier lookup again.
                _UID02808BV.ZZLookup = _UID02808BV.ZZPanels["UID02808B", "lookup"];
                _UID02808BV.ZZWebOption = _UID02808BV.ZZPanels["UID02808B", "column"];
                _UID02808BV.ZZEventStage = _UID02808BV.ZZPanels["UID02808B", "stage"];
                objWebCellsPanel.VIEW_STATUS = _UID02808BV.ZZPanels.getVContexts("UID02808B", "view_status");
            oObject.PO_NO = _UID02808BV.ZZPanels["UID02808A", "XPO_NO"];
            }
            
            
            
            
// Runs for every code, so each retrieve uses the XPO_NO value stored under the "UID02808A" panel
// key.
oObject.PO_NO = _UID02808BV.ZZPanels["UID02808A", "XPO_NO"];
            
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            UID02808BE oObject2 = _UID02808BM.Retrieves(_XEventArgs, oObject);
            
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oObject2.DATA_STATUS_CODE);
            foreach (LogisticException ex1 in oObject2.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex1.Name + " - " + ex1.Logistic + " - " + ex1.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oObject2.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, oObject2.PO_DT);

                       
            if (cDefined_Code == "LOOKUP")
            {
                // The view takes the new entity and the event status and stage only when the
                // result is "Verified"; otherwise it keeps its previous entity, though exceptions
                // are still copied below.
                if (oObject2.DATA_STATUS_CODE == "Verified")
                {
                    _UID02808BV.Entity = oObject2;
                    _UID02808BV.ZZVIEW_STATUS_CODE = _UID02808BV.ZZEventStatus;
                    _UID02808BV.ZZVIEW_STAGEU_CODE = _UID02808BV.ZZEventStage;
                }
            }
            else
            {
                if (oObject2.DATA_STATUS_CODE == "Verified")
                {
                    _UID02808BV.Entity = oObject2;
                    _UID02808BV.ZZVIEW_STATUS_CODE = _UID02808BV.ZZEventStatus;
                    _UID02808BV.ZZVIEW_STAGEU_CODE = _UID02808BV.ZZEventStage;
                }
            }
            _UID02808BV.Exceptions = oObject2.Exceptions;
        }

        /// <summary>
        /// Asks the business object to fill default values into the current entity.
        /// </summary>
        public override void OnDefault()
        {
            UID02808BE oObject = _UID02808BM.Default(_UID02808BV.Entity);
            // Commit and view update happen only when no exceptions came back; otherwise nothing
            // is committed here, and Process closes Trans afterwards.
            if (oObject.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02808BV.Entity = oObject;
                _UID02808BV.ZZVIEW_STATUS_CODE = _UID02808BV.ZZEventStatus;
                _UID02808BV.ZZVIEW_STAGEU_CODE = _UID02808BV.ZZEventStage;
            }
            
            _UID02808BV.Exceptions = oObject.Exceptions;
        }

        public override void OnUpdate()
        {
            // Trace lines below log the status code and each exception's Name, Logistic and Refx
            // before the outcome is decided.
            UID02808BE oObject = _UID02808BM.Update(_UID02808BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oObject.DATA_STATUS_CODE);
            foreach (LogisticException ex1 in oObject.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex1.Name + " - " + ex1.Logistic + " - " + ex1.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oObject.Exceptions.Count);
            if (oObject.Exceptions.Count == 0)
            {
                Trans.Commit();
                    _UID02808BV.Entity = oObject;
                    _UID02808BV.ZZVIEW_STATUS_CODE = _UID02808BV.ZZEventStatus;
                    _UID02808BV.ZZVIEW_STAGEU_CODE = _UID02808BV.ZZEventStage;
            }
            _UID02808BV.Exceptions = oObject.Exceptions;
        }

        public override void OnAddNew()
        {
            // Same commit-then-assign pattern as OnUpdate, with the business object's AddNew call.
            UID02808BE oObject = _UID02808BM.AddNew(_UID02808BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + oObject.DATA_STATUS_CODE);
            foreach (LogisticException ex1 in oObject.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + ex1.Name + " - " + ex1.Logistic + " - " + ex1.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + oObject.Exceptions.Count);
            if (oObject.Exceptions.Count == 0)
            {
                Trans.Commit();
                    _UID02808BV.Entity = oObject;
                    _UID02808BV.ZZVIEW_STATUS_CODE = _UID02808BV.ZZEventStatus;
                    _UID02808BV.ZZVIEW_STAGEU_CODE = _UID02808BV.ZZEventStage;
            }
            
            _UID02808BV.Exceptions = oObject.Exceptions;
        }

        public override void OnDelete()
        {
            // After a clean delete the commit comes first, then OnRetrieve("NEXT"), which matches
            // none of its special codes and so retrieves by the XPO_NO value from the "UID02808A"
            // panel.
            UID02808BE oObject = _UID02808BM.Delete(_UID02808BV.Entity);
            
            
            
            if (oObject.Exceptions.Count == 0)
            {
                Trans.Commit();
                OnRetrieve("NEXT");
    _UID02808BV.ZZVIEW_STATUS_CODE = _UID02808BV.ZZEventStatus;
                _UID02808BV.ZZVIEW_STAGEU_CODE = _UID02808BV.ZZEventStage;
            }
            
            // This overwrites the exception list that OnRetrieve set, so after a clean delete the
            // view shows the delete's empty list, not any retrieve errors.
            _UID02808BV.Exceptions = oObject.Exceptions;
        }

        /// <summary>
        /// Passes the action code, user code, current view status and this panel's name to the
        /// business object's UserDefine; unlike the other handlers, no Trans.Commit is issued here.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02808BV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02808B";

            UID02808BE oObject = _UID02808BM.UserDefine(_XEventArgs, _UID02808BV.Entity);
            if (oObject.Exceptions.Count == 0)
            {
                _UID02808BV.Entity = oObject;
                _UID02808BV.ZZVIEW_STATUS_CODE = _UID02808BV.ZZEventStatus;
                _UID02808BV.ZZVIEW_STAGEU_CODE = _UID02808BV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            
            _UID02808BV.Exceptions = oObject.Exceptions;
        }

        public override void Process()
        {
            try
            {
                // The transaction must exist before it is given to the business object, and
                // ZZLiveBlock and Initialize must be set before base.Process.
                Trans = new StreamContext(this.DbName);
                Trans.Writeable = true;      
                _UID02808BM.Trans = Trans;
                _UID02808BM.ZZLiveBlock = _UID02808BV.ZZLiveBlock;
                _UID02808BM.Initialize();
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException exLogistic)
            {
                // Business exceptions are shown to the user unchanged; a rollback that fails is
                // only logged so the first error is not lost.
                _UID02808BV.Exceptions.Add(exLogistic);                
                ZZTrace.Error(ZFILE_NAME, exLogistic);

                try
                {
                    Trans.RollBack();
                }
                catch (Exception exRollBack)
                {
                    ZZTrace.Error(ZFILE_NAME,exRollBack);
                }
            }
            catch (Exception ex)
            {
                // Any other error is wrapped as a LogisticException carrying this panel's name and
                // the message, and its rollback failure is ignored.
                _UID02808BV.Exceptions.Add(new LogisticException("UID02808B", ex.Message, ""));
                ZZTrace.Error(ZFILE_NAME, ex);
                
                try
                {
                    Trans.RollBack();
                }
                catch (Exception)
                {
                }                
            }
            finally
            {
                // Runs on every path, so the stream is closed whether a handler committed, rolled
                // back or did neither.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }                
        
        public override void OnInit(HttpContext objHttpContext)
        {
            // The view must read the request first, because the values copied below come from it.
            _UID02808BV.OnInit(objHttpContext);

            this.DbName = _UID02808BV.DbName;
            this.ZZEventArgs = _UID02808BV.ZZEventArgs;
            this.ZZVIEW_STATUS_CODE = _UID02808BV.ZZVIEW_STATUS_CODE;
            _UID02808BM.ZZLOGON_ID = _UID02808BV.ZZLOGON_ID;

            // Called only after the base action and business object have their settings.
            _UID02808BV.setValue();
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            // Values are gathered into the view before it writes its markup.
            _UID02808BV.getValue();
            _UID02808BV.Render(objTextWriter);
        }

        
   }
}
