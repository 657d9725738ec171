/*
 * Maps one PORDTLM row onto an entity. The row is keyed by PO_NO, PO_DT and an integer SERIAL_NO,
 * and holds an item with its unit codes and parallel PU_ and PO_ quantity and price columns. It
 * also has remarks, balance and received quantities, and ZADD_, ZCHG_ and ZSECURITY_ columns. Each
 * property pairs itself with its table and column through an AttributeMapping attribute.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PORDTLMEntity : EntityObject
    {
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_NO")]
        public string PO_NO { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_DT")]
        public string PO_DT { get; set; }
        /// <summary>
        /// An integer line serial. ZZHDKeyLib.getSerial derives the next one as MAX(SERIAL_NO) + 1
        /// over the rows sharing a link value, so lines numbered 1 to 3 give 4.
        /// </summary>
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "SERIAL_NO")]
        public int SERIAL_NO { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ITEM_NO")]
        public string ITEM_NO { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get; set; }
        /// <summary>
        /// The quantities are decimals, so an unset one reads 0. ZZDefault.getDefault treats 0 as
        /// empty and replaces it with the configured default.
        /// </summary>
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PU_REQ_QTY")]
        public decimal PU_REQ_QTY { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_REQ_QTY")]
        public decimal PO_REQ_QTY { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "UOM_XCHG")]
        public decimal UOM_XCHG { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PU_UNIT_PRICE")]
        public decimal PU_UNIT_PRICE { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_UNIT_PRICE")]
        public decimal PO_UNIT_PRICE { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PU_UOM_CODE")]
        public string PU_UOM_CODE { get; set; }
        /// <summary>
        /// DateTime is not nullable, so an unset date is DateTime.MinValue, the value
        /// ZZDefault.getDefault treats as empty.
        /// </summary>
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_REQ_DATE")]
        public DateTime PO_REQ_DATE { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "TRANS_UDFX3")]
        public string TRANS_UDFX3 { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "TRANS_UDFX4")]
        public string TRANS_UDFX4 { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_DT_RMKS")]
        public string PO_DT_RMKS { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_BAL_QTY")]
        public decimal PO_BAL_QTY { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_REC_QTY")]
        public decimal PO_REC_QTY { get; set; }
        /// <summary>
        /// The ZADD_ and ZCHG_ columns each pair a DateTime with a user string.
        /// </summary>
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZADD_USER")]
        public string ZADD_USER { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER { get; set; }
        /// <summary>
        /// ZZDataPermission.Restrict filters on this column. When the user's permission row has a
        /// SECURITY_CODE1, only lines stamped with that code are reached.
        /// </summary>
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1 { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2 { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3 { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4 { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5 { get; set; }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6 { get; set; }
        /// <summary>
        /// An int, unlike the six string codes above it.
        /// </summary>
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT { get; set; }
    }
}
