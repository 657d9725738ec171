using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
    /// Dependencies between a panel's fields; no field of this program depends on another, so Depends stays empty.
    public class XDepend
    {
        public string UID_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public List<VContexts> Depends { get; } = new List<VContexts>();

        public void Process()
        {
        }
    }
}
