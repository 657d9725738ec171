/*
 * Loads every ZZCAPTION row into memory under the key 'UID|LABEL'. A panel's label then resolves
 * to the panel's caption, else the global one, else the label text. LoadCaption must run first;
 * before it, every lookup returns the label unchanged.
 */
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// Captions of labels and messages: a panel's own caption, else the global one (UID_CODE ''), else the label itself.
    public class ZZCaptions
    {
        private Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName { get; set; } = "";

        public void LoadCaption()
        {
            StreamContext objTrans = new StreamContext(DbName);
            try
            {
                foreach (VContexts objRow in VContexts.Query(objTrans, "SELECT * FROM ZZCAPTION"))
                {
                    // A later row with the same UID and label replaces the earlier one.
                    _Captions[objRow.getValue("UID_CODE") + "|" + objRow.getValue("LABEL_ID")] = objRow.getValue("CAPTION");
                }
            }
            finally
            {
                objTrans.Close();
            }
        }

        public string Caption(string cUID_CODE, string cLabelId)
        {
            string cCaption;
            // For panel P1 and label lbl_QTY, this tries "P1|lbl_QTY", then "|lbl_QTY", then
            // returns "lbl_QTY".
            return _Captions.TryGetValue(cUID_CODE + "|" + cLabelId, out cCaption) ? cCaption : Caption(cLabelId);
        }

        public string Caption(string cLabelId)
        {
            string cCaption;
            return _Captions.TryGetValue("|" + cLabelId, out cCaption) ? cCaption : cLabelId;
        }
    }
}
