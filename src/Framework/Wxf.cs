/*
 * Builds a grid in two phases. XDeclareStart clears everything and XDeclare adds columns. Then,
 * for each line, AddNew starts a row, the indexer and PK_DATA fill it, and Update appends the row
 * and its key. Rows and PKs stay matched by index because Update always adds to both.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// Grid data: the declared columns, then rows of values, each with the PK_DATA of its line.
    public class Wxf
    {
        private Dictionary<string, object> _Row;
        private string _PK_DATA = "";

        public List<AttributeMapping> Columns { get; } = new List<AttributeMapping>();
        public List<Dictionary<string, object>> Rows { get; } = new List<Dictionary<string, object>>();
        public List<string> PKs { get; } = new List<string>();

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
            PKs.Clear();
        }

        public void XDeclare(AttributeMapping objColumn)
        {
            Columns.Add(objColumn);
        }

        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            _Row = new Dictionary<string, object>();
            _PK_DATA = "";
        }

        public object this[string cName]
        {
            // Reading a name not set on the current row throws KeyNotFoundException; using the
            // indexer before any AddNew fails on the null row.
            get { return _Row[cName]; }
            set { _Row[cName] = value; }
        }

        public string PK_DATA
        {
            get { return _PK_DATA; }
            set { _PK_DATA = value; }
        }

        public void Update()
        {
            // The row object itself is stored, so AddNew must run before filling the next line;
            // otherwise the same dictionary is changed and added again.
            Rows.Add(_Row);
            PKs.Add(_PK_DATA);
        }
    }
}
