/*
 * Checks how the add-in works with the development environment through the session's Dte. One test
 * covers finding reports that are open and unsaved, and disabling the panels that would write
 * them. Another checks that changing an open report goes through its text document. The last finds
 * project items by path and rejects reports that are not in a report project. Panel state is read
 * when a controller's Initialize runs, so each check calls Initialize again after the documents
 * change.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.VisualStudio.Addin.Framework.IO;
using EnvDTE;
using VisualStudio.StandIn;
using Xunit;

namespace LNConfigurator.Tests
{
    public class HostTests
    {
        [Fact]
        public void AnUnsavedOpenReportBlocksActionsPreparationsAndLabelAssignment()
        {
            using (var session = new AddInSession())
            {
                session.Select(AddInSession.SalesOrder);
                var checker = new OpenRDLChecker(session.Dte);
                // A selected report that is not open, and then one that is open but unedited, does
                // not count as unsaved.
                Assert.False(checker.HasUnsavedOpenRDLs(session.Context.RdlSelection));
                StandInDocument document = session.Dte.OpenDocument(session.PathOf(AddInSession.SalesOrder));
                Assert.False(checker.HasUnsavedOpenRDLs(session.Context.RdlSelection));

                ((TextDocument)document.Object("TextDocument")).EndPoint.CreateEditPoint().Insert(" ");

                // Appending a space through the text document's edit point makes the open report
                // count as unsaved.
                Assert.True(checker.HasUnsavedOpenRDLs(session.Context.RdlSelection));
                // The active document is now a plain text editor, whose view has no edit to commit.
                session.Dte.OpenDocument(session.PathOf("SalesReports/SalesReports.rptproj"));
                // It still counts as unsaved after another document becomes active, so the check
                // covers open reports, not only the active view.
                Assert.True(checker.HasUnsavedOpenRDLs(session.Context.RdlSelection));
                session.Controller<ConfigurationActionsController>().Initialize();
                // While an unsaved report is open, the last button of the actions panel is
                // disabled.
                Assert.False(session.Panel<ConfigurationActionsController>().Buttons.Last().Enabled);
                session.Controller<DeployAndDevelopPreparationController>().Initialize();
                Assert.False(session.Control<DeployAndDevelopPreparationController, Button>("deploymentButton").Enabled);
                Assert.False(session.Control<DeployAndDevelopPreparationController, Button>("developmentButton").Enabled);
                var labels = session.Controller<LabelAssignmentController>();
                labels.Initialize();
                // Label assignment does not load. Its error message becomes the dirty-files
                // resource text.
                Assert.Equal(LNConfiguratorResources.RDLFilesDirty, labels.ErrorMessage);

                // After the document is saved, calling Initialize again enables the button.
                document.Save("");
                session.Controller<ConfigurationActionsController>().Initialize();
                Assert.True(session.Panel<ConfigurationActionsController>().Buttons.Last().Enabled);
            }
        }

        [Fact]
        public void AnOpenReportIsChangedThroughItsTextBuffer()
        {
            using (var session = new AddInSession())
            {
                session.Select(AddInSession.SalesOrder);
                StandInDocument document = session.Dte.OpenDocument(session.PathOf(AddInSession.SalesOrder));

                // With the report open, the action writes the language into the document's text
                // buffer.
                session.Controller<ConfigurationActionsController>().ExecuteActions(ConfigurationActionsController.ConfigurationAction.SetReportLanguage);

                Assert.Contains("<Language>=Parameters!LanguageISO.Value</Language>", document.Text);
                // The document counts as saved afterwards, and a load from disk also shows the new
                // language.
                Assert.True(document.Saved);
                Assert.Equal("=Parameters!LanguageISO.Value", session.Load(AddInSession.SalesOrder).Language);
            }
        }

        [Fact]
        public void ProjectItemsAreFoundByPathAndOnlyReportProjectsGiveReportHandles()
        {
            using (var session = new AddInSession())
            {
                // A project-relative path finds the item, whose first file name is the full path.
                ProjectItem item = DTEUtils.GetProjectItem(AddInSession.Invoice, session.Dte);
                Assert.Equal(Path.GetFullPath(session.PathOf(AddInSession.Invoice)), item.FileNames[0]);
                // A bare project name is not an item, so the lookup returns null.
                Assert.Null(DTEUtils.GetProjectItem("SalesReports", session.Dte));

                // Copies the report into a project with a .csproj file, which is not a report
                // project.
                Directory.CreateDirectory(session.PathOf("Other"));
                File.WriteAllText(session.PathOf("Other/Other.csproj"), "<Project />");
                File.Copy(session.PathOf(AddInSession.Invoice), session.PathOf("Other/Invoice.rdl"));
                var loader = new ReportHandleLoaderImpl(new TextProjectFileFromFileSystemLoader());
                // Loading a report handle there throws ArgumentException, and the message names
                // the path that was asked for.
                var failure = Assert.Throws<ArgumentException>(() => loader.Load("Other/Invoice.rdl", session.Dte));
                Assert.Equal(string.Format(LNConfiguratorResources.ExceptionCannotGetReportProject, "Other/Invoice.rdl"), failure.Message);
            }
        }
    }
}
