/*
 * Looks up the ZZSTATUSCHK row for a document type and status. It then checks whether the activity
 * is among the row's comma-separated ATVT_CODES.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// Whether a document status allows an activity; Caption is the message when it does not.
    public class ZZStatusCheck
    {
        public StreamContext Trans { get; set; }
        public string Caption { get; private set; } = "";

        public bool Validate(string cODTP_CODE, string cStatus, string cATVT_CODE)
        {
            VContexts objRow = VContexts.QueryFirst(Trans, "SELECT * FROM ZZSTATUSCHK WHERE ODTP_CODE = " + VContexts.Quote(cODTP_CODE)
                + " AND STATUS_CODE = " + VContexts.Quote(cStatus));
            if (objRow.Count == 0)
            {
                // With no row, the activity is refused with the DataNotFd label as Caption.
                Caption = "DataNotFd";
                return false;
            }
            // Caption is set even when the activity is allowed.
            Caption = objRow.getValue("LABEL_ID");
            // Codes must match exactly with no trimming: "A, B" splits into "A" and " B", so it
            // does not allow "B".
            return Array.IndexOf(objRow.getValue("ATVT_CODES").Split(','), cATVT_CODE) >= 0;
        }
    }
}
