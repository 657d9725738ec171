/*
 * Maps the COLOR_CODE column of the COLORTM table onto an entity object.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class COLORTMEntity : EntityObject
    {
        [AttributeMapping(TableName = "COLORTM", ColumnName = "COLOR_CODE")]
        public string COLOR_CODE { get; set; }
    }
}
