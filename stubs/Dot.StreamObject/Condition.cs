// Stand-in for the outside ORM Dot.StreamObject: a small working replacement over SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class Condition
    {
        private readonly List<Tuple<string, object, string>> _terms = new List<Tuple<string, object, string>>();
        private readonly List<Condition> _groups = new List<Condition>();

        public void Equals(string column, object value)
        {
            _terms.Add(Tuple.Create(Column(column) + " = ", value, ""));
        }

        public void GreaterThan(string column, object value)
        {
            _terms.Add(Tuple.Create(Column(column) + " > ", value, ""));
        }

        public void LessThan(string column, object value)
        {
            _terms.Add(Tuple.Create(Column(column) + " < ", value, ""));
        }

        public void Expression(string column, string value)
        {
            if (!string.IsNullOrEmpty(column))
            {
                _terms.Add(Tuple.Create(Column(column) + " LIKE '%' || ", (object)value, " || '%'"));
            }
        }

        public Condition NewCondition()
        {
            var group = new Condition();
            _groups.Add(group);
            return group;
        }

        // A column name as SQL: each part of TABLE.COLUMN quoted.
        internal static string Column(string column)
        {
            return "\"" + column.Replace("\"", "\"\"").Replace(".", "\".\"") + "\"";
        }

        internal string ToSql(List<object> args)
        {
            var parts = new List<string>();
            foreach (var term in _terms)
            {
                args.Add(term.Item2);
                parts.Add(term.Item1 + "@p" + (args.Count - 1) + term.Item3);
            }
            var groups = new List<string>();
            foreach (var group in _groups)
            {
                string sql = group.ToSql(args);
                if (sql.Length > 0)
                {
                    groups.Add("(" + sql + ")");
                }
            }
            if (groups.Count > 0)
            {
                parts.Add("(" + string.Join(" OR ", groups) + ")");
            }
            return string.Join(" AND ", parts);
        }
    }
}
