/*
 * Holds one row of data as a plain object: each field has a backing field with a default, and a
 * property that reads and writes it. Most properties carry an AttributeMapping tag naming a column
 * in either PORDTLM or VARIABLE. The untagged members hold status, activity, security and audit
 * values, plus an Exceptions list. PK_DATA is the only member that computes anything: it builds a
 * key string from PO_DT and encodes it. No member depends on another being set first.
 */
using System;
using System.Text;
using System.Collections.Generic;


using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Derives from EntityObject and adds no constructor. A new instance therefore starts with
    /// every string empty, every number zero, and the defaults set on the fields below.
    /// </summary>
    public class UID02808BE : EntityObject
    {

        /// <summary>
        /// The tag gives a table and column name but does no mapping itself. Changing a TableName
        /// or ColumnName value changes only what code reading the attribute sees; the property
        /// still reads and writes the same field.
        /// </summary>
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_NO")]
        public string PO_NO
        {
            get { return this._PO_NO; }
            set { this._PO_NO = value; }
        }
        private string _PO_NO = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_DT")]
        public string PO_DT
        {
            get { return this._PO_DT; }
            set { this._PO_DT = value; }
        }
        private string _PO_DT = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO
        {
            get { return this._SERIAL_NO; }
            set { this._SERIAL_NO = value; }
        }
        private int _SERIAL_NO = 0;
        /// <summary>
        /// Tagged with table VARIABLE rather than PORDTLM. Keep that name as it stands when adding
        /// fields of the same kind, since this object cannot tell the two tables apart.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS
        {
            get { return this._ODTP_STATUS; }
            set { this._ODTP_STATUS = value; }
        }
        private string _ODTP_STATUS = "";
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "VEN_CODE")]
        public string VEN_CODE
        {
            get { return this._VEN_CODE; }
            set { this._VEN_CODE = value; }
        }
        private string _VEN_CODE = "";
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "VEN_NAME01")]
        public string VEN_NAME01
        {
            get { return this._VEN_NAME01; }
            set { this._VEN_NAME01 = value; }
        }
        private string _VEN_NAME01 = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO
        {
            get { return this._ITEM_NO; }
            set { this._ITEM_NO = value; }
        }
        private string _ITEM_NO = "";
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME01")]
        public string ITEM_NAME01
        {
            get { return this._ITEM_NAME01; }
            set { this._ITEM_NAME01 = value; }
        }
        private string _ITEM_NAME01 = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE
        {
            get { return this._UOM_CODE; }
            set { this._UOM_CODE = value; }
        }
        private string _UOM_CODE = "";
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME02")]
        public string ITEM_NAME02
        {
            get { return this._ITEM_NAME02; }
            set { this._ITEM_NAME02 = value; }
        }
        private string _ITEM_NAME02 = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PU_REQ_QTY")]
        public decimal PU_REQ_QTY
        {
            get { return this._PU_REQ_QTY; }
            set { this._PU_REQ_QTY = value; }
        }
        /// <summary>
        /// The decimal quantity and price fields start at 0. None of them is computed from another
        /// in this class, so each holds only what was last assigned.
        /// </summary>
        private decimal _PU_REQ_QTY = 0;
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_REQ_QTY")]
        public decimal PO_REQ_QTY
        {
            get { return this._PO_REQ_QTY; }
            set { this._PO_REQ_QTY = value; }
        }
        private decimal _PO_REQ_QTY = 0;
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "UOM_XCHG")]
        public decimal UOM_XCHG
        {
            get { return this._UOM_XCHG; }
            set { this._UOM_XCHG = value; }
        }
        private decimal _UOM_XCHG = 0;
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PU_UNIT_PRICE")]
        public decimal PU_UNIT_PRICE
        {
            get { return this._PU_UNIT_PRICE; }
            set { this._PU_UNIT_PRICE = value; }
        }
        private decimal _PU_UNIT_PRICE = 0;
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_UNIT_PRICE")]
        public decimal PO_UNIT_PRICE
        {
            get { return this._PO_UNIT_PRICE; }
            set { this._PO_UNIT_PRICE = value; }
        }
        private decimal _PO_UNIT_PRICE = 0;
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PU_UOM_CODE")]
        public string PU_UOM_CODE
        {
            get { return this._PU_UOM_CODE; }
            set { this._PU_UOM_CODE = value; }
        }
        private string _PU_UOM_CODE = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_REQ_DATE")]
        public DateTime PO_REQ_DATE
        {
            get { return this._PO_REQ_DATE; }
            set { this._PO_REQ_DATE = value; }
        }
        /// <summary>
        /// new DateTime() is DateTime.MinValue, which is also what this property returns until it
        /// is set.
        /// </summary>
        private DateTime _PO_REQ_DATE = new DateTime();
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "CCY_CODE")]
        public string CCY_CODE
        {
            get { return this._CCY_CODE; }
            set { this._CCY_CODE = value; }
        }
        private string _CCY_CODE = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "TRANS_UDFX3")]
        public string TRANS_UDFX3
        {
            get { return this._TRANS_UDFX3; }
            set { this._TRANS_UDFX3 = value; }
        }
        private string _TRANS_UDFX3 = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "TRANS_UDFX4")]
        public string TRANS_UDFX4
        {
            get { return this._TRANS_UDFX4; }
            set { this._TRANS_UDFX4 = value; }
        }
        private string _TRANS_UDFX4 = "";
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_DT_RMKS")]
        public string PO_DT_RMKS
        {
            get { return this._PO_DT_RMKS; }
            set { this._PO_DT_RMKS = value; }
        }
        private string _PO_DT_RMKS = "";

        /// <summary>
        /// A public field, not a property, and it has no AttributeMapping tag. Each instance gets
        /// its own empty list, and nothing here adds to it or clears it.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private string _DATA_ATVT_CODE = "";

        /// <summary>
        /// Starts as "Unproven" rather than empty, unlike the other status and activity strings.
        /// Code that checks for an empty value will not see a new object as blank here.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }

        /// <summary>
        /// The property sits after its backing field _DATA_ATVT_CODE, which is declared further up
        /// next to Exceptions.
        /// </summary>
        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }

        private string _ATVT_CODE = "";
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        
        /// <summary>
        /// An untagged free-form string with no parsing or checks; any value is stored as given.
        /// </summary>
        private string _P_DATA = "";
        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }

        /// <summary>
        /// Each instance creates its own Wxf. The setter stores whatever reference it is given,
        /// including null, and the getter returns it as is.
        /// </summary>
        private Wxf _Wxf = new Wxf();
        public Wxf Wxf
        {
            get
            {
                return _Wxf;
            }
            set
            {
                _Wxf = value;
            }
        }
        /// <summary>
        /// Computed on every read and never cached, so it always reflects the current PO_DT. It has
        /// no setter, and no other field, such as PO_NO or SERIAL_NO, goes into it.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                StringBuilder sb = new StringBuilder();
            // The key text has the form name=value. For example, a PO_DT of "A1" gives "PO_DT=A1"
            // before it is encoded.
            sb.Append("PO_DT=" + this.PO_DT);
            // Returns the result of ZZGeneral.Base64Encoder for the built text. Any code that
            // compares keys must encode its own text the same way before matching.
            return Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(sb.ToString());
            }
        }
         /// <summary>
         /// USECURITY_CODE1 to USECURITY_CODE6 are independent strings that start empty. No code
         /// here combines them or checks them against USECURITY_RIGHT.
         /// </summary>
         private string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }
        private string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }
        private string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }
        private string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }
        private string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }
        private string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }
        /// <summary>
        /// Defaults to 50 rather than 0. That value is returned until something assigns another
        /// one.
        /// </summary>
        private Int32 _USECURITY_RIGHT = 50;
        public Int32 USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }
        /// <summary>
        /// The add and change audit values, dates included, are kept as strings. Nothing here
        /// parses or formats them, so their format is whatever the assigning code supplies.
        /// </summary>
        private string _UZADD_DATE = "";
        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }
        private string _UZADD_USER = "";
        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }
        private string _UZCHG_DATE = "";
        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }
        private string _UZCHG_USER = "";
        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }
    }
}
