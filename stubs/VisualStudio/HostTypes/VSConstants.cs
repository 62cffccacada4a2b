// Stand-in for the shell's VSConstants: the one member this project uses, the selection element
// that the stand-in monitor selection (VisualStudio.StandIn.StandInMonitorSelection) answers.
namespace Microsoft.VisualStudio
{
    public static class VSConstants
    {
        /// <summary>
        /// Elements of the shell's current selection context.
        /// </summary>
        public enum VSSELELEMID
        {
            /// <summary>The frame of the active document window.</summary>
            SEID_DocumentFrame
        }
    }
}
