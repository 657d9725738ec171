/*
 * Maps VEN_CODE and VEN_NAME01 of VENRTBM onto an entity; VEN_CODE shares its name with PORHDTM's
 * column.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class VENRTBMEntity : EntityObject
    {
        [AttributeMapping(TableName = "VENRTBM", ColumnName = "VEN_CODE")]
        public string VEN_CODE { get; set; }
        [AttributeMapping(TableName = "VENRTBM", ColumnName = "VEN_NAME01")]
        public string VEN_NAME01 { get; set; }
    }
}
