// Stand-in for the shell's selection service and window frames (IVsMonitorSelection,
// IVsWindowFrame, and the report designer view's IVsWindowPaneCommit): the current document frame
// is the active document's frame, else null.
using System;
using Microsoft.VisualStudio.Shell.Interop;

namespace VisualStudio.StandIn
{
    public class StandInMonitorSelection : IVsMonitorSelection
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        private readonly StandInDte _dte;

        public StandInMonitorSelection(StandInDte dte)
        {
            _dte = dte;
        }

        public int GetCurrentElementValue(uint elementid, out object pvarValue)
        {
            // Only the document frame element is answered. Other element ids give E_NOTIMPL here,
            // where the host returns their values.
            if (elementid == (uint)Microsoft.VisualStudio.VSConstants.VSSELELEMID.SEID_DocumentFrame)
            {
                pvarValue = _dte.CurrentDocumentFrame;
                return 0;
            }
            pvarValue = null;
            return E_NOTIMPL;
        }

        // Not used by the add-in.
        public int GetCurrentSelection(out System.IntPtr ppHier, out uint pitemid, out Microsoft.VisualStudio.Shell.Interop.IVsMultiItemSelect ppMIS, out System.IntPtr ppSC) => throw new NotImplementedException();
        public int AdviseSelectionEvents(Microsoft.VisualStudio.Shell.Interop.IVsSelectionEvents pSink, out uint pdwCookie) => throw new NotImplementedException();
        public int UnadviseSelectionEvents(uint dwCookie) => throw new NotImplementedException();
        public int GetCmdUIContextCookie(ref System.Guid rguidCmdUI, out uint pdwCmdUICookie) => throw new NotImplementedException();
        public int IsCmdUIContextActive(uint dwCmdUICookie, out int pfActive) => throw new NotImplementedException();
        public int SetCmdUIContext(uint dwCmdUICookie, int fActive) => throw new NotImplementedException();
    }

    public class StandInWindowFrame : IVsWindowFrame
    {
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        private readonly object _view;

        public StandInWindowFrame(object view)
        {
            _view = view;
        }

        public int GetProperty(int propid, out object pvar)
        {
            // Only the document view property is given. Other properties give E_NOTIMPL here,
            // unlike the host's frames, which answer many of them.
            if (propid == (int)__VSFPROPID.VSFPROPID_DocView)
            {
                pvar = _view;
                return 0;
            }
            pvar = null;
            return E_NOTIMPL;
        }

        // Not used by the add-in.
        public int Show() => throw new NotImplementedException();
        public int Hide() => throw new NotImplementedException();
        public int IsVisible() => throw new NotImplementedException();
        public int ShowNoActivate() => throw new NotImplementedException();
        public int CloseFrame(uint grfSaveOptions) => throw new NotImplementedException();
        public int SetFramePos(Microsoft.VisualStudio.Shell.Interop.VSSETFRAMEPOS dwSFP, ref System.Guid rguidRelativeTo, int x, int y, int cx, int cy) => throw new NotImplementedException();
        public int GetFramePos(Microsoft.VisualStudio.Shell.Interop.VSSETFRAMEPOS[] pdwSFP, out System.Guid pguidRelativeTo, out int px, out int py, out int pcx, out int pcy) => throw new NotImplementedException();
        public int SetProperty(int propid, object @var) => throw new NotImplementedException();
        public int GetGuidProperty(int propid, out System.Guid pguid) => throw new NotImplementedException();
        public int SetGuidProperty(int propid, ref System.Guid rguid) => throw new NotImplementedException();
        public int QueryViewInterface(ref System.Guid riid, out System.IntPtr ppv) => throw new NotImplementedException();
        public int IsOnScreen(out int pfOnScreen) => throw new NotImplementedException();
    }

    /// <summary>
    /// A report's window view (the report designer): the stand-in designer keeps no pending edit,
    /// so a commit has nothing to do.
    /// </summary>
    public class StandInDocumentView : IVsWindowPaneCommit
    {
        public int CommitPendingEdit(out int pfCommitFailed)
        {
            pfCommitFailed = 0;
            return 0;
        }
    }
}
