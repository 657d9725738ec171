/*
 * Maps four PORHDTM columns onto an entity. PO_NO is the column name PORDTLMEntity also carries,
 * and VEN_CODE the one VENRTBMEntity has.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PORHDTMEntity : EntityObject
    {
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_NO")]
        public string PO_NO { get; set; }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "CCY_CODE")]
        public string CCY_CODE { get; set; }
        /// <summary>
        /// A status string, of the kind ZZStatusCheck.Validate takes when checking an activity.
        /// </summary>
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS { get; set; }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "VEN_CODE")]
        public string VEN_CODE { get; set; }
    }
}
