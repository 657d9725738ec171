/*
 * Maps the SIZE_CODE column of the SIZECDM table onto an entity object.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class SIZECDMEntity : EntityObject
    {
        [AttributeMapping(TableName = "SIZECDM", ColumnName = "SIZE_CODE")]
        public string SIZE_CODE { get; set; }
    }
}
