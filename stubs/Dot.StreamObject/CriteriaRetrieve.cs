// Stand-in for the outside ORM Dot.StreamObject: a small working replacement over SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class CriteriaRetrieve
    {
        private readonly Condition _root = new Condition();
        private readonly List<string> _orders = new List<string>();

        public CriteriaRetrieve(Type entityType)
        {
            EntityType = entityType;
        }

        public int Top { get; set; }

        internal Type EntityType { get; private set; }

        public Condition NewCondition()
        {
            return _root;
        }

        public void OrderBy(string column, bool ascending)
        {
            _orders.Add(column + (ascending ? " ASC" : " DESC"));
        }

        internal string ToSql(List<object> args, int top)
        {
            string sql = "SELECT * FROM " + Mapping.TableName(EntityType);
            string where = _root.ToSql(args);
            if (where.Length > 0)
            {
                sql += " WHERE " + where;
            }
            if (_orders.Count > 0)
            {
                sql += " ORDER BY " + string.Join(", ", _orders);
            }
            if (top > 0)
            {
                sql += " LIMIT " + top;
            }
            return sql;
        }
    }
}
