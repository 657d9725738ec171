// Stand-in for the outside ORM Dot.StreamObject: a small working replacement over SQLite (Mono.Data.Sqlite).
using System;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        private string _name;

        public string TableName { get; set; }

        public string ColumnName { get; set; }

        public string Name
        {
            get { return _name ?? ColumnName; }
            set { _name = value; }
        }
    }
}
