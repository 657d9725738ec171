/*
 * Carries an event's strings, a Top count that starts at 1, and a Data value that is fixed at
 * construction because it has no setter.
 */
namespace Ixlelin.Framework
{
    public class XEventArgs
    {
        public string UDEF_CODE { get; set; } = "";
        public string Events { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string Sender { get; set; } = "";
        public int Top { get; set; } = 1;
        public VContexts Data { get; } = new VContexts();
    }
}
