/*
 * Maps the UOM_CODE column of the UOMTBLM table onto an entity object.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class UOMTBLMEntity : EntityObject
    {
        [AttributeMapping(TableName = "UOMTBLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get; set; }
    }
}
