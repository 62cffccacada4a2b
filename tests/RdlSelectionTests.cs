/*
 * One test moves report names between the controller's inactive and active lists and checks both
 * lists and the bound list box. It then closes the add-in, deletes one report file and reopens it.
 * The selection survives the restart, but the deleted report is gone from both lists.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Xunit;

namespace LNConfigurator.Tests
{
    public class RdlSelectionTests
    {
        [Fact]
        public void SelectionMovesSwitchesAndComesBackWithoutReportsThatLeftTheSolution()
        {
            using (var session = new AddInSession())
            {
                session.Open();
                var controller = session.Controller<RdlSelectionController>();
                // Right after opening, no report is active and all three are inactive.
                Assert.Empty(controller.RdlSelection.ActiveRdls);
                Assert.Equal(new[] { AddInSession.CreditNote, AddInSession.Invoice, AddInSession.SalesOrder }, controller.RdlSelection.InActiveRdls);

                controller.MoveToActive(new List<string> { AddInSession.SalesOrder, AddInSession.Invoice });
                // Switching moves the selected applicable reports out and the selected others in.
                controller.MoveToInActive(new List<string> { AddInSession.Invoice });
                controller.MoveToActive(new List<string> { AddInSession.CreditNote });
                // SalesOrder was moved before CreditNote, yet CreditNote is listed first, so the
                // list order does not follow the order of moves.
                Assert.Equal(new[] { AddInSession.CreditNote, AddInSession.SalesOrder }, controller.RdlSelection.ActiveRdls);
                Assert.Equal(new[] { AddInSession.Invoice }, controller.RdlSelection.InActiveRdls);
                var applicable = session.Control<RdlSelectionController, ListBox>("applicableReports");
                // The "applicableReports" list box shows the same names, in the same order, as
                // ActiveRdls.
                Assert.Equal(controller.RdlSelection.ActiveRdls, applicable.Items.Cast<string>());

                session.AddIn.Close();
                // The file is deleted while the add-in is closed, so the next Open sees the
                // solution without it.
                File.Delete(session.PathOf(AddInSession.CreditNote));
                session.Open();

                // The deleted report drops out of the active list and is not moved to the inactive
                // list either.
                Assert.Equal(new[] { AddInSession.SalesOrder }, session.Controller<RdlSelectionController>().RdlSelection.ActiveRdls);
                Assert.Equal(new[] { AddInSession.Invoice }, session.Controller<RdlSelectionController>().RdlSelection.InActiveRdls);
            }
        }
    }
}
