/*
 * Parses text such as "A=1|B=2" into a name-to-value map, which Split rebuilds on each call. Names
 * and the indexer give nothing until Split has run. Null text is treated as empty, and a missing
 * name reads as "".
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ixlelin.Framework.Util
{
    /// Reads "NAME=value" parts joined by Separator, each part base64-encoded when DecodeBase64.
    public class Spliter
    {
        private string _Text;
        private Dictionary<string, string> _Values = new Dictionary<string, string>();

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }

        public char Separator { get; set; } = '|';
        public char Separatorb { get; set; } = '=';
        public bool DecodeBase64 { get; set; }

        public void Split()
        {
            _Values.Clear();
            foreach (string cPart in _Text.Split(Separator))
            {
                string cPair = cPart;
                // Empty parts skip decoding. A part that is not valid base64 is dropped on its own
                // without stopping the rest of the split.
                if (DecodeBase64 && cPair != "")
                {
                    try
                    {
                        cPair = Encoding.UTF8.GetString(Convert.FromBase64String(cPair));
                    }
                    catch (FormatException)
                    {
                        continue;
                    }
                }
                int nAt = cPair.IndexOf(Separatorb);
                // nAt > 0 requires a non-empty name: "A=1" gives A→"1", while "=1" and parts
                // without '=' are ignored. Only the first '=' splits, so "A=x=y" gives A→"x=y".
                if (nAt > 0)
                {
                    // A repeated name keeps its last value.
                    _Values[cPair.Substring(0, nAt)] = cPair.Substring(nAt + 1);
                }
            }
        }

        public IEnumerable<string> Names
        {
            get { return _Values.Keys; }
        }

        public string this[string cName]
        {
            get
            {
                string cValue;
                return _Values.TryGetValue(cName, out cValue) ? cValue : "";
            }
        }
    }
}
