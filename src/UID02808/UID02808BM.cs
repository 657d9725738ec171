/*
 * Runs the business rules for detail rows of the PORDTLM table, each tied by PO_NO to a PORHDTM
 * header row, using UID02808BE objects as both input and output. Initialize must run first: it
 * copies the base class's transaction, live block and logon id into the helper objects that every
 * other method uses. AddNew and Update call Verify, then derive the converted quantity and price,
 * save the row and fill in display fields from the header, vendor and part tables. Retrieves and
 * Search read rows, Default fills blank fields, and Delete checks the header status before
 * removing a row. Most problems are added to the entity's Exceptions list and the entity is
 * returned, but a header-status failure or a negative balance is thrown. The lookup fields and the
 * TABLE_NAME on the shared permission object are overwritten by every lookup, so one instance
 * should serve one call at a time.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using Ixlelin.Framework.Util;
using Ixlelin.Framework;

using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Each public operation takes a UID02808BE and returns it, usually the same object with fields
    /// changed. The entity-list overloads return a new list with one result per input, in input
    /// order.
    /// </summary>
    public class UID02808BM : BLogic
    {
    /// <summary>
    /// Tag passed to every ZZTrace.Debug call in this class.
    /// </summary>
    private const string ZFILE_NAME = "UID02808BM";
    private const string IXLELIN_EDITION = "MIN";

    /// <summary>
    /// Query object for master-table lookups. Each lookup replaces it, so it only holds the most
    /// recent query.
    /// </summary>
    CriteriaRetrieve objRetrieveEntity;
    /// <summary>
    /// Results of the last master-table lookup. Only element 0 is read, because every lookup sets
    /// Top to 1.
    /// </summary>
    List<EntityObject> objEntityContainer;

    /// <summary>
    /// Condition of whichever query is being built at the moment. Retrieves, Update and Delete also
    /// reassign it, so a value from one step must not be reused in a later step.
    /// </summary>
    Condition objCondition;

    /// <summary>
    /// Source of field defaults for Default. Its screen code is set in the constructor, and its
    /// transaction and logon id are set in Initialize.
    /// </summary>
    ZZDefault
        objDefault = new ZZDefault();

    /// <summary>
    /// Adds row-level access filters to queries and supplies security codes for new rows. Its
    /// TABLE_NAME is switched to each table just before AccessCondition is called, so it ends up
    /// holding the last table used.
    /// </summary>
    ZZDataPermission
        _DataPermission = new ZZDataPermission();

    /// <summary>
    /// Screen-level rights check that guards Search, Retrieves, AddNew, Update and Delete. It is
    /// passed the logon id on every call.
    /// </summary>
    ZZDocsPermission
        _DocsPermission = new ZZDocsPermission();

    /// <summary>
    /// Settings reader. Retrieves uses it to get the ZZOrderByAsc switch, which sets the sort
    /// direction for navigation.
    /// </summary>
    ZZSetting
        _Setting = new ZZSetting();

    /// <summary>
    /// Turns the audit date values of a PORDTLM row into the strings that go back on the entity.
    /// </summary>
    XConvert
        _Convert = new XConvert();

    public UID02808BM()
    {
        // Sets the screen code on the defaults helper when the object is built, so it is in place
        // before Initialize or Default runs.
        objDefault.UID_CODE = "UID02808B";
    }

    public void Initialize()
    {
        // The transaction, live block and logon id come from the BLogic base and are copied here.
        // They must already be set when Initialize runs, or the helpers receive unset values.
        objDefault.ZZLiveBlock = ZZLiveBlock;
        objDefault.Trans       = Trans;
        objDefault.ZZLOGON_ID  = ZZLOGON_ID;

        _Convert.ZZLiveBlock = ZZLiveBlock;
        _Convert.Trans = Trans;

        _DataPermission.ZZLiveBlock = ZZLiveBlock;
        _DataPermission.Trans = Trans;
        // Loads the data access rights for the detail table at start-up. Later lookups change
        // TABLE_NAME on this same object, so AddNew sets it back to PORDTLM before it reads the
        // security codes.
        _DataPermission.TABLE_NAME = "PORDTLM";
        _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
        _DataPermission.DataAccessRight();
        _DocsPermission.ZZLiveBlock = ZZLiveBlock;
        _DocsPermission.Trans = Trans;
        // The settings helper gets only the logon id and transaction, which is all that getBoolean
        // in Retrieves relies on.
        _Setting.ZZLOGON_ID = ZZLOGON_ID;
        _Setting.Trans = Trans;
    }

        /// <summary>
        /// Checks one entity and adds one exception per failed rule, so several problems come back
        /// together. PO_DT is trimmed first, so it must not be null. Required fields are checked
        /// first. Each code that was entered is then looked up in its master table. Only the
        /// header-status check at the end throws instead of adding an exception. AddNew and Update
        /// set ATVT_CODE before calling this method, because the status check reads that field.
        /// </summary>
        public UID02808BE Verify(UID02808BE _Entity)
        {
            _Entity.PO_DT = _Entity.PO_DT.Trim();
            // Missing-value checks: ITEM_NO, PU_REQ_QTY, PU_UNIT_PRICE and PO_REQ_DATE each add a
            // DataMiss exception when empty. Checking continues after a failure, so the caller
            // sees every missing field at once.
            if (Util.IsNullOrEmpty (_Entity.ITEM_NO))
            {
                _Entity.Exceptions.Add
                    (new LogisticException ("ITEM_NO", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty (_Entity.PU_REQ_QTY))
            {
                _Entity.Exceptions.Add
                    (new LogisticException ("PU_REQ_QTY", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty (_Entity.PU_UNIT_PRICE))
            {
                _Entity.Exceptions.Add
                    (new LogisticException ("PU_UNIT_PRICE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty (_Entity.PO_REQ_DATE))
            {
                _Entity.Exceptions.Add
                    (new LogisticException ("PO_REQ_DATE", "DataMiss", ""));
            }
            //Bizlogic
// PORHDTM.
// PO_NO..
            if (!Util.IsNullOrEmpty (_Entity.PO_NO))
            {
                // The header lookup takes at most one row and is filtered by the user's access
                // rights on PORHDTM. A header that exists but falls outside those rights comes
                // back as no row and gets the same DataNotFd error as a PO_NO that does not exist.
                objRetrieveEntity = new CriteriaRetrieve (typeof(PORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("PO_NO", _Entity.PO_NO);
                _DataPermission.TABLE_NAME = "PORHDTM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    PORHDTMEntity oPORHDTM = (PORHDTMEntity) objEntityContainer [0];
                    // Only a row marked Verified counts as found. In that case the entered PO_NO
                    // is replaced by the stored value. Otherwise DataNotFd is raised, carrying the
                    // value as it was entered.
                    if (oPORHDTM.Verified)
                    {
                        _Entity.PO_NO = oPORHDTM.PO_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("PO_NO", "DataNotFd", _Entity.PO_NO));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("PO_NO", "DataNotFd", _Entity.PO_NO));
                }
            }
// VENRTBM.
// VEN_CODE..
            if (!Util.IsNullOrEmpty (_Entity.VEN_CODE))
            {
                // Vendor code check against VENRTBM. It follows the same pattern as the header
                // check: Top 1, access filter, then either replace the code with the stored value
                // or raise DataNotFd.
                objRetrieveEntity = new CriteriaRetrieve (typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("VEN_CODE", _Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity oVENRTBM = (VENRTBMEntity) objEntityContainer [0];
                    if (oVENRTBM.Verified)
                    {
                        _Entity.VEN_CODE = oVENRTBM.VEN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("VEN_CODE", "DataNotFd", _Entity.VEN_CODE));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("VEN_CODE", "DataNotFd", _Entity.VEN_CODE));
                }
            }
// PARTBLM.
// ITEM_NO..
            if (!Util.IsNullOrEmpty (_Entity.ITEM_NO))
            {
                // Part number check against PARTBLM. It is skipped when ITEM_NO is empty, because
                // that case has already been reported as DataMiss above.
                objRetrieveEntity = new CriteriaRetrieve (typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity oPARTBLM = (PARTBLMEntity) objEntityContainer [0];
                    if (oPARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = oPARTBLM.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
            }
// PARTBLM.
// ITEM_NO..
            if (!Util.IsNullOrEmpty (_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity oPARTBLM = (PARTBLMEntity) objEntityContainer [0];
                    if (oPARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = oPARTBLM.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
            }
// UOMTBLM.
// UOM_CODE..
            if (!Util.IsNullOrEmpty (_Entity.UOM_CODE))
            {
                // Stock unit check: UOM_CODE must exist in UOMTBLM.
                objRetrieveEntity = new CriteriaRetrieve (typeof(UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("UOM_CODE", _Entity.UOM_CODE);
                _DataPermission.TABLE_NAME = "UOMTBLM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    UOMTBLMEntity oUOMTBLM = (UOMTBLMEntity) objEntityContainer [0];
                    if (oUOMTBLM.Verified)
                    {
                        _Entity.UOM_CODE = oUOMTBLM.UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                }
            }
// UOMTBLM.
// UOM_CODE..
            if (!Util.IsNullOrEmpty (_Entity.PU_UOM_CODE))
            {
                // Purchase unit check: PU_UOM_CODE is looked up by the UOM_CODE column of the same
                // UOMTBLM table, but any error is reported under the PU_UOM_CODE field name so the
                // form can point at the right input.
                objRetrieveEntity = new CriteriaRetrieve (typeof(UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("UOM_CODE", _Entity.PU_UOM_CODE);
                _DataPermission.TABLE_NAME = "UOMTBLM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    UOMTBLMEntity oUOMTBLM = (UOMTBLMEntity) objEntityContainer [0];
                    if (oUOMTBLM.Verified)
                    {
                        _Entity.PU_UOM_CODE = oUOMTBLM.UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("PU_UOM_CODE", "DataNotFd", _Entity.PU_UOM_CODE));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("PU_UOM_CODE", "DataNotFd", _Entity.PU_UOM_CODE));
                }
            }
// COLORTM.
// COLOR_CODE..
            if (!Util.IsNullOrEmpty (_Entity.TRANS_UDFX3))
            {
                // TRANS_UDFX3 is checked as a COLOR_CODE in COLORTM. The error is reported under
                // TRANS_UDFX3.
                objRetrieveEntity = new CriteriaRetrieve (typeof(COLORTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("COLOR_CODE", _Entity.TRANS_UDFX3);
                _DataPermission.TABLE_NAME = "COLORTM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    COLORTMEntity oCOLORTM = (COLORTMEntity) objEntityContainer [0];
                    if (oCOLORTM.Verified)
                    {
                        _Entity.TRANS_UDFX3 = oCOLORTM.COLOR_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                }
            }
// SIZECDM.
// SIZE_CODE..
            if (!Util.IsNullOrEmpty (_Entity.TRANS_UDFX4))
            {
                // TRANS_UDFX4 is checked as a SIZE_CODE in SIZECDM. The error is reported under
                // TRANS_UDFX4.
                objRetrieveEntity = new CriteriaRetrieve (typeof(SIZECDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("SIZE_CODE", _Entity.TRANS_UDFX4);
                _DataPermission.TABLE_NAME = "SIZECDM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
                if (objEntityContainer.Count > 0)
                {
                    SIZECDMEntity oSIZECDM = (SIZECDMEntity) objEntityContainer [0];
                    if (oSIZECDM.Verified)
                    {
                        _Entity.TRANS_UDFX4 = oSIZECDM.SIZE_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add
                            (new LogisticException ("TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
                    }
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException ("TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
                }
            }

            // Header-status gate. This query adds no access filter and no Top. It runs whether or
            // not PO_NO was empty, and it is skipped only when no header comes back.
            CriteriaRetrieve _objRetrieveParent = new CriteriaRetrieve(typeof(PORHDTMEntity));
            this.objCondition = _objRetrieveParent.NewCondition();
            
            this.objCondition.Equals("PO_NO", _Entity.PO_NO);
            
            EntityObject _objParent = this.Trans.RetrieveEntity(_objRetrieveParent);
           
            if (_objParent != null)
            {
                PORHDTMEntity _PORHDTMEntity = (PORHDTMEntity)_objParent;
                
                ZZStatusCheck _objStatusCheck = new ZZStatusCheck();
                _objStatusCheck.Trans = this.Trans;
                // ZZStatusCheck decides, for the ODTP_CODE_DT rule, whether the header's
                // ODTP_STATUS allows the action in ATVT_CODE. For example, Update passes "UPDATE".
                // A refusal is thrown with the checker's Caption, so it escapes the Exceptions
                // list and ends the whole call.
                if (!_objStatusCheck.Validate("ODTP_CODE_DT", _PORHDTMEntity.ODTP_STATUS, _Entity.ATVT_CODE))
                    throw new LogisticException("ODTP_STATUS", _objStatusCheck.Caption, _PORHDTMEntity.ODTP_STATUS);
            }

            return _Entity;
        }

        /// <summary>
        /// Runs the single-entity Verify on each item in order. An exception thrown for one item
        /// stops the loop, and no list is returned.
        /// </summary>
        public List<UID02808BE> Verify(List<UID02808BE> _Entitys)
        {
            List<UID02808BE> _Entitys1 = new List<UID02808BE>();
            foreach (UID02808BE _Entity in _Entitys)
            {
                _Entitys1.Add(Verify(_Entity));
            }
            return _Entitys1;
        }

        /// <summary>
        /// Fills each field by passing its current value to objDefault.getDefault and storing
        /// whatever comes back. After that, it copies related data from the header, vendor and part
        /// tables. Lookups that find nothing, or find an unverified row, leave the fields unchanged
        /// and add no errors. Defaulting never reports problems.
        /// </summary>
        public UID02808BE Default(UID02808BE _Entity)
        {
            // The field-by-field defaults run before the table lookups, so a PO_NO or ITEM_NO
            // filled in by a default is used by the lookups below.
            _Entity.PO_DT = objDefault.getDefault("PO_DT", _Entity.PO_DT);
            _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.VEN_CODE = objDefault.getDefault("VEN_CODE", _Entity.VEN_CODE);
            _Entity.VEN_NAME01 = objDefault.getDefault("VEN_NAME01", _Entity.VEN_NAME01);
            _Entity.ITEM_NO = objDefault.getDefault("ITEM_NO", _Entity.ITEM_NO);
            _Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01", _Entity.ITEM_NAME01);
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02", _Entity.ITEM_NAME02);
            _Entity.PU_REQ_QTY = objDefault.getDefault("PU_REQ_QTY", _Entity.PU_REQ_QTY);
            _Entity.PO_REQ_QTY = objDefault.getDefault("PO_REQ_QTY", _Entity.PO_REQ_QTY);
            _Entity.UOM_XCHG = objDefault.getDefault("UOM_XCHG", _Entity.UOM_XCHG);
            _Entity.PU_UNIT_PRICE = objDefault.getDefault("PU_UNIT_PRICE", _Entity.PU_UNIT_PRICE);
            _Entity.PO_UNIT_PRICE = objDefault.getDefault("PO_UNIT_PRICE", _Entity.PO_UNIT_PRICE);
            _Entity.PU_UOM_CODE = objDefault.getDefault("PU_UOM_CODE", _Entity.PU_UOM_CODE);
            _Entity.PO_REQ_DATE = objDefault.getDefault("PO_REQ_DATE", _Entity.PO_REQ_DATE);
            _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
            _Entity.TRANS_UDFX3 = objDefault.getDefault("TRANS_UDFX3", _Entity.TRANS_UDFX3);
            _Entity.TRANS_UDFX4 = objDefault.getDefault("TRANS_UDFX4", _Entity.TRANS_UDFX4);
            _Entity.PO_DT_RMKS = objDefault.getDefault("PO_DT_RMKS", _Entity.PO_DT_RMKS);

ZZTrace.Debug (ZFILE_NAME, "_Entity.PO_NO=" + _Entity.PO_NO);
            // The header lookup runs before the vendor lookup on purpose. It overwrites VEN_CODE
            // with the header's vendor, so the vendor name found next belongs to the header's
            // vendor and not to a defaulted one.
            if (!Util.IsNullOrEmpty (_Entity.PO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(PORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("PO_NO", _Entity.PO_NO);
                _DataPermission.TABLE_NAME = "PORHDTM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "PORHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PORHDTMEntity oPORHDTM = (PORHDTMEntity) objEntityContainer [0];
                    if (oPORHDTM.Verified)
                    {
                        // CCY_CODE, ODTP_STATUS and VEN_CODE come from the header, replacing any
                        // defaults set above.
                        _Entity.PO_NO = oPORHDTM.PO_NO;
                        _Entity.CCY_CODE = oPORHDTM.CCY_CODE;
                        _Entity.ODTP_STATUS = oPORHDTM.ODTP_STATUS;
                        _Entity.VEN_CODE = oPORHDTM.VEN_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

ZZTrace.Debug (ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);
            if (!Util.IsNullOrEmpty (_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("VEN_CODE", _Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity oVENRTBM = (VENRTBMEntity) objEntityContainer [0];
                    if (oVENRTBM.Verified)
                    {
                        // VEN_NAME01 is filled only here and in the matching blocks of Retrieves,
                        // AddNew and Update. It is never saved to PORDTLM.
                        _Entity.VEN_CODE = oVENRTBM.VEN_CODE;
                        _Entity.VEN_NAME01 = oVENRTBM.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

ZZTrace.Debug (ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty (_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity oPARTBLM = (PARTBLMEntity) objEntityContainer [0];
                    if (oPARTBLM.Verified)
                    {
                        // Both unit codes are set from the part's single UOM_CODE. Any purchase
                        // unit that was entered or defaulted is replaced, which also means AddNew
                        // and Update will force UOM_XCHG to 1 unless the caller changes
                        // PU_UOM_CODE afterwards.
                        _Entity.ITEM_NO = oPARTBLM.ITEM_NO;
                        _Entity.PU_UOM_CODE = oPARTBLM.UOM_CODE;
                        _Entity.UOM_CODE = oPARTBLM.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            return _Entity;
        }
        /// <summary>
        /// Applies the single-entity Default to each item in order and collects the results into a
        /// new list.
        /// </summary>
        public List<UID02808BE> Default(List<UID02808BE> _Entitys)
        {
            List<UID02808BE> _Entitys1 = new List<UID02808BE>();
            foreach (UID02808BE _Entity in _Entitys)
            {
                _Entitys1.Add(Default(_Entity));
            }
            return _Entitys1;
        }
        /// <summary>
        /// Runs the QID02808B query for a list screen. Up to three filters come from the event data
        /// pairs T1/V1, T2/V2 and T3/V3, and the rows are loaded into a Wxf grid that is attached
        /// to the entity. If the caller lacks ACCESS rights, NotAccessRight is added and no query
        /// runs.
        /// </summary>
        public UID02808BE Search(XEventArgs objEventArgs, UID02808BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808B", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add
                    (new LogisticException("UID02808B", "NotAccessRight", ""));
                return _Entity;
            }
            ZZSQLStatement objSQLStatement = new ZZSQLStatement();
            objSQLStatement.Trans = Trans;
            objSQLStatement.UID_CODE = "UID02808B";
            objSQLStatement.ZZLiveBlock = this.ZZLiveBlock;
            // One more row than objEventArgs.Top is requested, both when the statement is built
            // and again when the rows are opened. For example, Top 20 fetches up to 21 rows.
            objSQLStatement.Restrict = objEventArgs.Top + 1;
            objSQLStatement.Process("QID02808B");
            ZZQLite objQLite = objSQLStatement.oZZQLite;
            // Each pair adds one where clause. The contents of T1, V1 and the other keys are
            // supplied by the caller.
            objQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            objQLite.Make();
            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objQLite.SQLStatement;
            objQueryRows.Top = objEventArgs.Top + 1;
            objQueryRows.Open();
            Wxf objWxf = new Wxf();
            // The grid columns are declared in AttributeMappings order. The row loop below reads
            // values by position in that same order, so the query's select list and these mappings
            // must stay aligned.
            objWxf.XDeclareStart();
            foreach (AttributeMapping objMapping in objQLite.AttributeMappings)
            {
               objWxf.XDeclare(objMapping);
            }
            objWxf.XDeclareFinal();
            ZZCOLUMN objColumn = new ZZCOLUMN();
            objColumn.Trans = Trans;
            string cPK_DATA = "";
            // After each pass of the loop body, the for-loop's update step stores that row's key
            // string in PK_DATA, commits the row with Update and moves to the next record. Each
            // row is therefore saved with its own key before the cursor moves.
            for (;!objQueryRows.EOF; objWxf.PK_DATA = cPK_DATA, objWxf.Update(), objQueryRows.MoveNext())
            {
                cPK_DATA = "";
				objWxf.AddNew();
				int iColumn = 0;
				foreach (AttributeMapping objMapping in objQLite.AttributeMappings)
				{
					Object objValue = objQueryRows[iColumn];
					objWxf[objMapping.Name] = objValue; 
					// Loads the column metadata for this table and column so that PK_COLUMN_BIT
					// says whether it is part of the primary key.
					objColumn.getDefault(objMapping.TableName, objMapping.ColumnName);
					if (objColumn.PK_COLUMN_BIT)
					{
						// Key parts are Base64 encoded one at a time and joined with "|". For
						// example, key columns PO_NO = P1 and PO_DT = D1 give Base64("PO_NO=P1") +
						// "|" + Base64("PO_DT=D1"). Encoding each part keeps a "|" inside a value
						// from being mistaken for the separator.
						if (cPK_DATA != "")
						{
							cPK_DATA += "|"; 
						}
						cPK_DATA += ZZGeneral.Base64Encoder(objMapping.ColumnName + "=" + objValue); 
					}
					iColumn++;
				}
            }
            objQueryRows.Close();
            _Entity.Wxf = objWxf;

            return _Entity;
        }

        /// <summary>
        /// Reads one PORDTLM row for record navigation. UDEF_CODE picks the mode, PO_DT is the sort
        /// key, and the setting ZZOrderByAsc sets the direction. The first row found is copied into
        /// the entity, enriched from the header, vendor and part tables, and marked Verified. Modes
        /// that find nothing either add an end-of-data exception or return the entity unchanged.
        /// </summary>
        public UID02808BE Retrieves(XEventArgs objEventArgs, UID02808BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808B", this.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add
                    (new LogisticException("UID02808B", "NotAccessRight", ""));
                return _Entity;
            }

            CriteriaRetrieve objRetrieve = new CriteriaRetrieve(typeof(PORDTLMEntity));
            // Unlike Search, exactly Top rows are requested, but only element 0 of the result is
            // used.
            objRetrieve.Top   = objEventArgs.Top;

            objCondition = objRetrieve.NewCondition();

            // orderByAsc decides what "forward" means. When it is false, NEXT moves to smaller
            // PO_DT values and FIRST starts from the largest.
            bool orderByAsc = _Setting.getBoolean("ZZOrderByAsc","YES");

            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST sorts in the configured direction with no condition, so row 0 is the first
                // record. LAST sorts in reverse, so row 0 is the last record.
                case "FIRST":
                    objRetrieve.OrderBy ("PO_DT", orderByAsc);
                    break;
                case "LAST":
                    objRetrieve.OrderBy ("PO_DT", !orderByAsc);
                    break;
                case "NEXT":
                    // NEXT uses P_DATA as the pivot when it is set, and falls back to the current
                    // PO_DT when it is empty. For example, with ascending order and PO_DT D5, the
                    // query asks for PO_DT > D5 sorted ascending, so row 0 is the record right
                    // after D5.
                    if (_Entity.P_DATA == "")
                    {
                       if (orderByAsc)
                       {
                           objCondition.GreaterThan ("PO_DT",_Entity.PO_DT);
                       }
                       else
                       {
                           objCondition.LessThan ("PO_DT",_Entity.PO_DT);
                       }
                        
                    }
                    else
                    {
                        if (orderByAsc)
                        {
                            objCondition.GreaterThan ("PO_DT",_Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan ("PO_DT",_Entity.P_DATA);
                        }
                    }

                    objRetrieve.OrderBy ("PO_DT", orderByAsc);
                    break;
                case "PREV":
                    // PREV always pivots on PO_DT and sorts against the configured direction, so
                    // the nearest earlier record comes first. For example, with ascending order
                    // and PO_DT D5, the query asks for PO_DT < D5 sorted descending, so row 0 is
                    // D4.
                    if (orderByAsc)
                       {
                           objCondition.LessThan ("PO_DT",_Entity.PO_DT);
                       }
                       else
                       {
                           objCondition.GreaterThan ("PO_DT",_Entity.PO_DT);
                    }               
                    
                    objRetrieve.OrderBy ("PO_DT", !orderByAsc);
                    break;
                // CANCEL applies no condition and returns the first record in configured order. If
                // the table is empty, the entity is only marked Verified.
                case "CANCEL":
                    objRetrieve.OrderBy ("PO_DT", orderByAsc);
                    break;
                    case "LOOKUP":
                        ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                        ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                        // LOOKUP_COLUMN_NAME can hold several column names separated by ";". A ";"
                        // is appended before splitting, so "A;B" becomes "A;B;" and splits into
                        // "A", "B" and an empty string. All three go through the loop, each with
                        // the same LOOKUP_DATA value.
                        string cColumnNames = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                        string cLookupData = objEventArgs.Data["LOOKUP_DATA"];
                        cColumnNames += ";";
                        string[] aColumnNames = cColumnNames.Split(';');

                        for (int i = 0; i < aColumnNames.Length; i++)
                        {
                            string cColumnName = aColumnNames[i];
                            // When the event data has more than one entry, each column's
                            // expression goes into its own nested condition built from
                            // objCondition. Otherwise it is added straight to objCondition.
                            if (objEventArgs.Data.Count > 1)
                            {
                                Condition objCondition1 = objCondition.NewCondition();
                                objCondition1.Expression(cColumnName, cLookupData);
                            }
                            else
                                objCondition.Expression(cColumnName, cLookupData);
                    }

                    objRetrieve.OrderBy("PO_DT", orderByAsc);
                    break;
                case "ACTIVETAB":
                    // ACTIVETAB and the default mode fetch the row whose PO_DT equals the current
                    // one. When PO_DT is empty, no condition is added and the first record in
                    // order is returned.
                    if (_Entity.PO_DT != "")
                    {
                        objCondition.Equals("PO_DT", _Entity.PO_DT);
                    }
                    objRetrieve.OrderBy("PO_DT", orderByAsc);
                    break;
                default:
                    if (_Entity.PO_DT != "")
                    {
                        objCondition.Equals("PO_DT", _Entity.PO_DT);
                    }
                    objRetrieve.OrderBy("PO_DT", orderByAsc);
                    break;
            }
            // The access filter is added after the navigation condition, so it applies in every
            // mode. The PO_NO filter that follows keeps navigation within one header whenever
            // PO_NO is set.
            _DataPermission.AccessCondition (objCondition);

            if (!Util.IsNullOrEmpty (_Entity.PO_NO))
            {
                objCondition.Equals ("PO_NO", _Entity.PO_NO);
            }
            List<PORDTLMEntity> retEntitys = Trans.RetrieveEntitys<PORDTLMEntity>(objRetrieve);

ZZTrace.Debug (ZFILE_NAME, "...123456...[" + retEntitys.Count);

            // What zero rows means depends on the mode. NEXT gives DataEOF and PREV gives DataBOF.
            // FIRST and LAST give DataBlank, meaning nothing at all is visible. LOOKUP and
            // ACTIVETAB return the entity unchanged. CANCEL marks the entity Verified. Any other
            // mode returns it as it came.
            if (retEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else
            if (retEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else
            if (retEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else
            if (retEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
            }
            else
			if (retEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else
            if (retEntitys.Count == 0)
            {
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                    return _Entity;
                }
            }
            else
            {
                // Only the first row is used, and every stored field is copied. Audit dates are
                // turned into strings through _Convert, and the six security codes are copied so
                // the client sees the row's protection values.
                PORDTLMEntity oPO_DT = (PORDTLMEntity) retEntitys[0];
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                
                _Entity.PO_NO = oPO_DT.PO_NO;
                _Entity.PO_DT = oPO_DT.PO_DT;
                _Entity.SERIAL_NO = oPO_DT.SERIAL_NO;
                _Entity.ITEM_NO = oPO_DT.ITEM_NO;
                _Entity.UOM_CODE = oPO_DT.UOM_CODE;
                _Entity.PU_REQ_QTY = oPO_DT.PU_REQ_QTY;
                _Entity.PO_REQ_QTY = oPO_DT.PO_REQ_QTY;
                _Entity.UOM_XCHG = oPO_DT.UOM_XCHG;
                _Entity.PU_UNIT_PRICE = oPO_DT.PU_UNIT_PRICE;
                _Entity.PO_UNIT_PRICE = oPO_DT.PO_UNIT_PRICE;
                _Entity.PU_UOM_CODE = oPO_DT.PU_UOM_CODE;
                _Entity.PO_REQ_DATE = oPO_DT.PO_REQ_DATE;
                _Entity.TRANS_UDFX3 = oPO_DT.TRANS_UDFX3;
                _Entity.TRANS_UDFX4 = oPO_DT.TRANS_UDFX4;
                _Entity.PO_DT_RMKS = oPO_DT.PO_DT_RMKS;
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(oPO_DT.ZADD_DATE);
                _Entity.UZADD_USER = oPO_DT.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(oPO_DT.ZCHG_DATE);
                _Entity.UZCHG_USER = oPO_DT.ZCHG_USER;
                _Entity.USECURITY_CODE1 = oPO_DT.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = oPO_DT.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = oPO_DT.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = oPO_DT.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = oPO_DT.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = oPO_DT.ZSECURITY_CODE6;

ZZTrace.Debug (ZFILE_NAME, "_Entity.PO_NO=" + _Entity.PO_NO);
            // Enrichment after a successful read. It fills the header currency, status and vendor,
            // then the vendor name, then the part names and units. These depend on one another in
            // that order, and none of them adds errors.
            if (!Util.IsNullOrEmpty (_Entity.PO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(PORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("PO_NO", _Entity.PO_NO);
                _DataPermission.TABLE_NAME = "PORHDTM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "PORHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PORHDTMEntity oPORHDTM = (PORHDTMEntity) objEntityContainer [0];
                    if (oPORHDTM.Verified)
                    {
                        _Entity.PO_NO = oPORHDTM.PO_NO;
                        _Entity.CCY_CODE = oPORHDTM.CCY_CODE;
                        _Entity.ODTP_STATUS = oPORHDTM.ODTP_STATUS;
                        _Entity.VEN_CODE = oPORHDTM.VEN_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

ZZTrace.Debug (ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);
            if (!Util.IsNullOrEmpty (_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("VEN_CODE", _Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity oVENRTBM = (VENRTBMEntity) objEntityContainer [0];
                    if (oVENRTBM.Verified)
                    {
                        _Entity.VEN_CODE = oVENRTBM.VEN_CODE;
                        _Entity.VEN_NAME01 = oVENRTBM.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

ZZTrace.Debug (ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty (_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity oPARTBLM = (PARTBLMEntity) objEntityContainer [0];
                    if (oPARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = oPARTBLM.ITEM_NO;
                        _Entity.ITEM_NAME01 = oPARTBLM.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = oPARTBLM.ITEM_NAME02;
                        _Entity.PU_UOM_CODE = oPARTBLM.UOM_CODE;
                        _Entity.UOM_CODE = oPARTBLM.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
		    // Verified is set only when a row was found and copied.
		    _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }

        /// <summary>
        /// Creates a new detail row. The steps are: check ADDNEW rights, run Verify, generate the
        /// next line key under PO_NO, refuse an existing key, stamp audit and security data, derive
        /// the converted quantity and price, save, and then fill display fields. Any exception from
        /// Verify stops the call before anything is written.
        /// </summary>
        public UID02808BE AddNew(UID02808BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808B", this.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add
                    (new LogisticException("UID02808B", "NotAddnewRight", ""));
                return _Entity;
            }

            // The status check inside Verify reads this action code, so it must be set before
            // Verify is called.
            _Entity.ATVT_CODE = "ADDNEW";
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            PORDTLMEntity oPO_DT = new PORDTLMEntity();

            ZZHDKeyLib _objZZHDKeyLib = new ZZHDKeyLib();
		    _objZZHDKeyLib.Trans = this.Trans;

            // The new line is numbered within its PO_NO. getSerial on PORDTLM yields LAST_NO,
            // which becomes SERIAL_NO, and DT_NO, which replaces whatever PO_DT the caller sent.
            _objZZHDKeyLib.LNK_COLUMN("PO_NO", _Entity.PO_NO);
            _objZZHDKeyLib.LNK_COLUMN_VALUE = _Entity.PO_NO;
            _objZZHDKeyLib.PREFIX_CODE = "UID02808B";
            _objZZHDKeyLib.getSerial("PORDTLM");
            int _SERIAL_NO = _objZZHDKeyLib.LAST_NO ;
            _Entity.PO_DT = _objZZHDKeyLib.DT_NO;

            oPO_DT.PO_DT = _Entity.PO_DT;

            // Loads any row that already has the generated key. If that row is Verified, the key
            // is taken, and the call ends with DataExist before anything is saved.
            Trans.RetrieveEntity (oPO_DT);
            if (oPO_DT.Verified)
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataExist", _Entity.PO_DT));
                return _Entity;
            }

            oPO_DT.ZADD_DATE   = DateTime.Now;
            oPO_DT.ZADD_USER   = ZZLOGON_ID;

            // The table name is set back to PORDTLM because Verify's lookups left it at the last
            // master table checked. Without this, the security codes would be read for the wrong
            // table.
            _DataPermission.TABLE_NAME = "PORDTLM";
            _DataPermission.DataAccessRight();
            oPO_DT.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            oPO_DT.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            oPO_DT.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            oPO_DT.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            oPO_DT.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            oPO_DT.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            oPO_DT.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");

            _Entity.UZADD_DATE = _Convert.ToDateTimeString(oPO_DT.ZADD_DATE);
            _Entity.UZADD_USER = oPO_DT.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(oPO_DT.ZCHG_DATE);
            _Entity.UZCHG_USER = oPO_DT.ZCHG_USER;

            _Entity.USECURITY_CODE1 = oPO_DT.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = oPO_DT.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = oPO_DT.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = oPO_DT.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = oPO_DT.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = oPO_DT.ZSECURITY_CODE6;
            // Unit rules: when no purchase unit is given, it becomes the stock unit with a factor
            // of 1. Matching units also force the factor to 1. Different units keep the factor the
            // caller supplied.
            if (_Entity.PU_UOM_CODE == "")
            {
                _Entity.PU_UOM_CODE = _Entity.UOM_CODE;
                _Entity.UOM_XCHG = 1;
            }
            if (_Entity.PU_UOM_CODE == _Entity.UOM_CODE)
            {
                _Entity.UOM_XCHG = 1;
            }
            // Stock quantity and price are the purchase values times UOM_XCHG. For example, a
            // factor of 12 with quantity 5 and price 24 gives PO_REQ_QTY 60 and PO_UNIT_PRICE 288.
            _Entity.PO_REQ_QTY = _Entity.UOM_XCHG * _Entity.PU_REQ_QTY;
            _Entity.PO_UNIT_PRICE = _Entity.UOM_XCHG * _Entity.PU_UNIT_PRICE;
            // The open balance is the stock quantity minus the quantity already received. A
            // negative result is thrown, not collected, and nothing has been saved at that point.
            oPO_DT.PO_BAL_QTY = _Entity.PO_REQ_QTY - oPO_DT.PO_REC_QTY;
            if (oPO_DT.PO_BAL_QTY < 0)
            {
                throw new LogisticException
                    ("PU_REQ_QTY", "INVALID", _Entity.ITEM_NO);
            }
		    oPO_DT.PO_NO = _Entity.PO_NO;
		    oPO_DT.PO_DT = _Entity.PO_DT;
		    oPO_DT.ITEM_NO = _Entity.ITEM_NO;
		    oPO_DT.UOM_CODE = _Entity.UOM_CODE;
		    oPO_DT.PU_REQ_QTY = _Entity.PU_REQ_QTY;
		    oPO_DT.PO_REQ_QTY = _Entity.PO_REQ_QTY;
		    oPO_DT.UOM_XCHG = _Entity.UOM_XCHG;
		    oPO_DT.PU_UNIT_PRICE = _Entity.PU_UNIT_PRICE;
		    oPO_DT.PO_UNIT_PRICE = _Entity.PO_UNIT_PRICE;
		    oPO_DT.PU_UOM_CODE = _Entity.PU_UOM_CODE;
		    oPO_DT.PO_REQ_DATE = _Entity.PO_REQ_DATE;
		    oPO_DT.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
		    oPO_DT.TRANS_UDFX4 = _Entity.TRANS_UDFX4;
		    oPO_DT.PO_DT_RMKS = _Entity.PO_DT_RMKS;
            // The generated serial is written both to the row and back to the entity, so the
            // caller learns the number that was assigned.
            oPO_DT.SERIAL_NO = _SERIAL_NO;
		    _Entity.SERIAL_NO = _SERIAL_NO;

            // The row is saved before the lookups below. Names and unit codes they set reach only
            // the returned entity, not the stored row.
            Trans.SaveChanges (oPO_DT);

ZZTrace.Debug (ZFILE_NAME, "_Entity.PO_NO=" + _Entity.PO_NO);
            if (!Util.IsNullOrEmpty (_Entity.PO_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(PORHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("PO_NO", _Entity.PO_NO);
                _DataPermission.TABLE_NAME = "PORHDTM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "PORHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PORHDTMEntity oPORHDTM = (PORHDTMEntity) objEntityContainer [0];
                    if (oPORHDTM.Verified)
                    {
                        _Entity.PO_NO = oPORHDTM.PO_NO;
                        _Entity.CCY_CODE = oPORHDTM.CCY_CODE;
                        _Entity.ODTP_STATUS = oPORHDTM.ODTP_STATUS;
                        _Entity.VEN_CODE = oPORHDTM.VEN_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

ZZTrace.Debug (ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);
            if (!Util.IsNullOrEmpty (_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("VEN_CODE", _Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity oVENRTBM = (VENRTBMEntity) objEntityContainer [0];
                    if (oVENRTBM.Verified)
                    {
                        _Entity.VEN_CODE = oVENRTBM.VEN_CODE;
                        _Entity.VEN_NAME01 = oVENRTBM.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

ZZTrace.Debug (ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty (_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve (typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals ("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition (objCondition);
                objEntityContainer = Trans.RetrieveEntitys (objRetrieveEntity);
ZZTrace.Debug (ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity oPARTBLM = (PARTBLMEntity) objEntityContainer [0];
                    if (oPARTBLM.Verified)
                    {
                        _Entity.ITEM_NO = oPARTBLM.ITEM_NO;
                        _Entity.ITEM_NAME01 = oPARTBLM.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = oPARTBLM.ITEM_NAME02;
                        _Entity.PU_UOM_CODE = oPARTBLM.UOM_CODE;
                        _Entity.UOM_CODE = oPARTBLM.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }
            // Reached only after a successful save, so Verified tells the caller the row now
            // exists.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }

        /// <summary>
        /// Changes an existing detail row found by PO_DT, keeping its add-audit fields and security
        /// codes. Unit, quantity and balance are derived the same way as in AddNew, then the row is
        /// saved and the display fields are filled. Errors from the rights check, a missing PO_DT,
        /// Verify or the row lookup come back in Exceptions, and nothing is written.
        /// </summary>
        public UID02808BE Update(UID02808BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808B", this.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add
                    (new LogisticException("UID02808B", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";

            // An empty PO_DT is recorded but does not return at once. Verify still runs, so the
            // caller gets every error in one pass.
            if (_Entity.PO_DT == "")
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataMiss", ""));
            }
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(PORDTLMEntity));
            
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals ("PO_DT", _Entity.PO_DT);

            _DataPermission.TABLE_NAME = "PORDTLM";
            // UpdateCondition, not AccessCondition, filters this read. A row the user cannot
            // update therefore looks the same as a missing row and gives DataNotFd.
            _DataPermission.UpdateCondition (objCondition);

            EntityObject oPO_DT = Trans.RetrieveEntity (objRetrieveEntity);
            if (oPO_DT == null)
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataNotFd", ""));
                return _Entity;
            }

                PORDTLMEntity oPORDTLM = (PORDTLMEntity) oPO_DT;
                if (oPORDTLM.Verified)
                {
                    // Only the change stamp is set. ZADD_DATE, ZADD_USER and the security codes
                    // keep their stored values.
                    oPORDTLM.ZCHG_DATE = DateTime.Now;
                    oPORDTLM.ZCHG_USER = ZZLOGON_ID;
                    if (_Entity.PU_UOM_CODE == "")
                    {
                        _Entity.PU_UOM_CODE = _Entity.UOM_CODE;
                        _Entity.UOM_XCHG = 1;
                    }
                    if (_Entity.PU_UOM_CODE == _Entity.UOM_CODE)
                    {
                        _Entity.UOM_XCHG = 1;
                    }
                    _Entity.PO_REQ_QTY = _Entity.UOM_XCHG * _Entity.PU_REQ_QTY;
                    _Entity.PO_UNIT_PRICE = _Entity.UOM_XCHG * _Entity.PU_UNIT_PRICE;
                    // The balance uses the stored received quantity. For example, if 70 has been
                    // received and the new PO_REQ_QTY is 60, the result is -10, so the call throws
                    // and the row is left unsaved.
                    oPORDTLM.PO_BAL_QTY = _Entity.PO_REQ_QTY - oPORDTLM.PO_REC_QTY;
                    if (oPORDTLM.PO_BAL_QTY < 0)
                    {
                        throw new LogisticException
                            ("PU_REQ_QTY", "INVALID", _Entity.ITEM_NO);
                    }
                    oPORDTLM.PO_NO = _Entity.PO_NO;
                    oPORDTLM.PO_DT = _Entity.PO_DT;
                    oPORDTLM.ITEM_NO = _Entity.ITEM_NO;
                    oPORDTLM.UOM_CODE = _Entity.UOM_CODE;
                    oPORDTLM.PU_REQ_QTY = _Entity.PU_REQ_QTY;
                    oPORDTLM.PO_REQ_QTY = _Entity.PO_REQ_QTY;
                    oPORDTLM.UOM_XCHG = _Entity.UOM_XCHG;
                    oPORDTLM.PU_UNIT_PRICE = _Entity.PU_UNIT_PRICE;
                    oPORDTLM.PO_UNIT_PRICE = _Entity.PO_UNIT_PRICE;
                    oPORDTLM.PU_UOM_CODE = _Entity.PU_UOM_CODE;
                    oPORDTLM.PO_REQ_DATE = _Entity.PO_REQ_DATE;
                    oPORDTLM.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
                    oPORDTLM.TRANS_UDFX4 = _Entity.TRANS_UDFX4;
                    oPORDTLM.PO_DT_RMKS = _Entity.PO_DT_RMKS;

                    // The save comes before enrichment, so the header, vendor and part values
                    // found afterwards are not written to PORDTLM.
                    Trans.SaveChanges(oPORDTLM);

ZZTrace.Debug (ZFILE_NAME, "_Entity.PO_NO=" + _Entity.PO_NO);
                    if (!Util.IsNullOrEmpty(_Entity.PO_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PORHDTMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("PO_NO", _Entity.PO_NO);
                        _DataPermission.TABLE_NAME = "PORHDTM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
ZZTrace.Debug(ZFILE_NAME, "PORHDTM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PORHDTMEntity oPORHDTM = (PORHDTMEntity)objEntityContainer[0];
                            if (oPORHDTM.Verified)
                            {
                                _Entity.PO_NO = oPORHDTM.PO_NO;
                                _Entity.CCY_CODE = oPORHDTM.CCY_CODE;
                                _Entity.ODTP_STATUS = oPORHDTM.ODTP_STATUS;
                                _Entity.VEN_CODE = oPORHDTM.VEN_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

ZZTrace.Debug (ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);
                    if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);
                        _DataPermission.TABLE_NAME = "VENRTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            VENRTBMEntity oVENRTBM = (VENRTBMEntity)objEntityContainer[0];
                            if (oVENRTBM.Verified)
                            {
                                _Entity.VEN_CODE = oVENRTBM.VEN_CODE;
                                _Entity.VEN_NAME01 = oVENRTBM.VEN_NAME01;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

ZZTrace.Debug (ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                    if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity oPARTBLM = (PARTBLMEntity)objEntityContainer[0];
                            if (oPARTBLM.Verified)
                            {
                                _Entity.ITEM_NO = oPARTBLM.ITEM_NO;
                                _Entity.ITEM_NAME01 = oPARTBLM.ITEM_NAME01;
                                _Entity.ITEM_NAME02 = oPARTBLM.ITEM_NAME02;
                                _Entity.PU_UOM_CODE = oPARTBLM.UOM_CODE;
                                _Entity.UOM_CODE = oPARTBLM.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

                    // The audit and security fields are copied from the saved row so the caller
                    // sees the new change stamp next to the unchanged add stamp.
                    _Entity.UZADD_DATE      = _Convert.ToDateTimeString (oPORDTLM.ZADD_DATE);
                    _Entity.UZADD_USER      = oPORDTLM.ZADD_USER;
                    _Entity.UZCHG_DATE      = _Convert.ToDateTimeString (oPORDTLM.ZCHG_DATE);
                    _Entity.UZCHG_USER      = oPORDTLM.ZCHG_USER;

                    _Entity.USECURITY_CODE1 = oPORDTLM.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = oPORDTLM.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = oPORDTLM.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = oPORDTLM.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = oPORDTLM.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = oPORDTLM.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException("PO_DT", "DataNotFd", ""));
                }
            return _Entity;
        }

        /// <summary>
        /// Removes one detail row by PO_DT. First it checks DELETE rights, then a non-empty key,
        /// then whether the header status allows a DELETE. Only a row that the delete filter
        /// returns and that is Verified is removed. Every other case adds DataNotFd.
        /// </summary>
        public UID02808BE Delete(UID02808BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808B", this.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add
                    (new LogisticException("UID02808B", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";

            // Unlike Update, an empty key returns at once, before any database access.
            if (_Entity.PO_DT == "")
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataMiss", ""));
                return _Entity;
            }

            // Same header-status gate as in Verify, run here directly because Delete does not call
            // Verify. A refusal is thrown and nothing is deleted.
            CriteriaRetrieve _objRetrieve = new CriteriaRetrieve(typeof(PORHDTMEntity));
            this.objCondition = _objRetrieve.NewCondition();

            this.objCondition.Equals("PO_NO", _Entity.PO_NO);

            EntityObject _objParent = this.Trans.RetrieveEntity(_objRetrieve);

            if (_objParent != null)
            {
                PORHDTMEntity _PORHDTMEntity = (PORHDTMEntity)_objParent;

                ZZStatusCheck _objStatusCheck = new ZZStatusCheck();
                _objStatusCheck.Trans = this.Trans;
                if (!_objStatusCheck.Validate("ODTP_CODE_DT", _PORHDTMEntity.ODTP_STATUS, _Entity.ATVT_CODE))
                    throw new LogisticException("ODTP_STATUS", _objStatusCheck.Caption, _PORHDTMEntity.ODTP_STATUS);
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(PORDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals ("PO_DT", _Entity.PO_DT);

            // DeleteCondition limits the read to rows the user may delete. A protected row
            // therefore reports DataNotFd and is not removed.
            _DataPermission.DeleteCondition (objCondition);

            EntityObject oPO_DT = Trans.RetrieveEntity (objRetrieveEntity);
            if (oPO_DT != null)
            {
                if (oPO_DT.Verified)
                {
                    Trans.DeleteEntity (oPO_DT);
                }
                else
                {
                    _Entity.Exceptions.Add
                        (new LogisticException("PO_DT", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add
                    (new LogisticException("PO_DT", "DataNotFd", ""));
            }
            return _Entity;
        }

        /// <summary>
        /// Hook for screen-specific actions. It returns the entity untouched and reads nothing from
        /// objEventArgs.
        /// </summary>
        public UID02808BE UserDefine(XEventArgs objEventArgs, UID02808BE _Entity)
        {
            return _Entity;
        }
    }
    
}
