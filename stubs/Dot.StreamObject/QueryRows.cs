// Stand-in for the outside ORM Dot.StreamObject: a small working replacement over SQLite (Mono.Data.Sqlite).
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
    public class QueryRows
    {
        private readonly StreamContext _context;
        private readonly List<object[]> _rows = new List<object[]>();
        private string[] _names = new string[0];
        private int _position;

        public QueryRows(StreamContext trans)
        {
            _context = trans;
        }

        public string CommandText { get; set; }

        public int Top { get; set; }

        public bool EOF
        {
            get { return _position >= _rows.Count; }
        }

        public int FieldCount
        {
            get { return _names.Length; }
        }

        public object this[int index]
        {
            get
            {
                object value = _rows[_position][index];
                return value is DBNull ? "" : value;
            }
        }

        public object this[string column]
        {
            get { return this[Array.FindIndex(_names, n => string.Equals(n, column, StringComparison.OrdinalIgnoreCase))]; }
        }

        public void Open()
        {
            _rows.Clear();
            _position = 0;
            using (var command = _context.CreateCommand(CommandText, null))
            using (var reader = command.ExecuteReader())
            {
                _names = new string[reader.FieldCount];
                for (int i = 0; i < _names.Length; i++)
                {
                    _names[i] = reader.GetName(i);
                }
                while ((Top <= 0 || _rows.Count < Top) && reader.Read())
                {
                    var row = new object[_names.Length];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = Mapping.Read(reader, i);
                    }
                    _rows.Add(row);
                }
            }
        }

        public void MoveNext()
        {
            _position++;
        }

        public string GetName(int index)
        {
            return _names[index];
        }

        public void Close()
        {
            _rows.Clear();
            _position = 0;
        }
    }
}
