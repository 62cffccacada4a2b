/*
 * Tells whether any of the selected active RDL files is open in the host with unsaved changes. It
 * first asks the active document's view to commit any pending edit, so that an edit still in
 * progress shows in the document's saved state. It then checks the document of each active RDL's
 * project item.
 */
using Dorveren.VisualStudio.Addin.Framework.IO;
using System;
using System.Windows.Forms;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public class OpenRDLChecker : IOpenRDLChecker
    {
        private readonly EnvDTE80.DTE2 _application;
        private readonly Microsoft.VisualStudio.Shell.ServiceProvider
            _serviceProvider;

        public OpenRDLChecker(EnvDTE80.DTE2 application)
        {
            _application = application;
            // The DTE object is cast to the OLE service provider so that shell services can be
            // fetched from it.
            _serviceProvider =
                new Microsoft.VisualStudio.Shell.ServiceProvider(
                    (Microsoft.VisualStudio.OLE.Interop.IServiceProvider)
                    _application);
        }

        public bool HasUnsavedOpenRDLs(RdlSelection rdlSelection)
        {
            CommitPendingEdit();
            // A null selection, or one with no active RDLs, gives false without looking at any
            // document.
            if (rdlSelection != null && rdlSelection.ActiveRdls.Count > 0)
            {
                foreach (var rdl in rdlSelection.ActiveRdls)
                {
                    // A file that is not open has no Document and is treated as saved; the first
                    // unsaved one ends the loop with true.
                    EnvDTE.Document document = DTEUtils.GetProjectItem(rdl, _application).Document;
                    if (document != null && !document.Saved)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks the shell for the active document frame and tells its view to commit any pending
        /// edit; with no active document window, or a view that cannot commit, there is nothing to
        /// commit.
        /// </summary>
        private void CommitPendingEdit()
        {
            var monitorSelection =
                (Microsoft.VisualStudio.Shell.Interop.
                IVsMonitorSelection)
                _serviceProvider.GetService(typeof (
                    Microsoft.VisualStudio.Shell.Interop.
                    SVsShellMonitorSelection));
            object curDocument;
            monitorSelection.GetCurrentElementValue((uint)
                Microsoft.VisualStudio.VSConstants.
                VSSELELEMID.SEID_DocumentFrame, out curDocument);
            var windowFrame =
                (Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame)
                curDocument;
            if (windowFrame == null)
            {
                return;
            }
            object property;
            windowFrame.GetProperty(
                (int)
                Microsoft.VisualStudio.Shell.Interop.__VSFPROPID.
                VSFPROPID_DocView, out property);
            var commitWindow =
                property as Microsoft.VisualStudio.Shell.Interop.IVsWindowPaneCommit;
            int result;
            if (commitWindow != null)
            {
                commitWindow.CommitPendingEdit(out result);
            }
        }
    }
}
