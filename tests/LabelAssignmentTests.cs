/*
 * Runs the label assignment controller on the sales order report after its Labels dataset has been
 * added. Most tests start from Initialized, which selects the report, adds the dataset and then
 * calls Initialize. The controller's label list, text run list and validity are filled when
 * Initialize runs. The tests assign labels by reference or by expression, save, reset and
 * initialize again to read the assignments back. They also look up label values and sort
 * expressions into kinds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Xunit;

namespace LNConfigurator.Tests
{
    public class LabelAssignmentTests
    {
        /// <summary>
        /// The sales order report with its Labels dataset as the one applicable report, and the
        /// label assignment controller initialized on it.
        /// </summary>
        private static LabelAssignmentController Initialized(AddInSession session)
        {
            session.Select(AddInSession.SalesOrder);
            session.Controller<ConfigurationActionsController>().ExecuteActions(ConfigurationActionsController.ConfigurationAction.AddLabelsDataset);
            var controller = session.Controller<LabelAssignmentController>();
            controller.Initialize();
            return controller;
        }

        /// <summary>
        /// Returns the control whose Textbox has exactly this name; Single fails when the name is
        /// absent.
        /// </summary>
        private static TextboxControl TextRun(LabelAssignmentController controller, string textbox)
        {
            return controller.TextboxControls.Single(control => control.Textbox.Name == textbox);
        }

        private static LabelControl Label(LabelAssignmentController controller, string name)
        {
            return controller.LabelControls.Single(control => control.Name == name);
        }

        [Fact]
        public void InitializeListsTheLabelsAndEveryTextRunOfTheOneApplicableReport()
        {
            using (var session = new AddInSession())
            {
                var controller = Initialized(session);

                Assert.True(controller.ValidControl);
                // Each label shows its name and description in parentheses, in the order of the
                // Labels dataset.
                Assert.Equal(new[] { "lbl_salesorder (Sales order)", "lbl_ordno (Order number)", "lbl_orddate (Order date)", "lbl_customer (Customer)" },
                    controller.LabelControls.Select(label => label.ToString()));
                // Every textbox of the report is listed, captions and values alike, in report
                // order.
                Assert.Equal(new[] { "Title", "OrderNumberCaption", "OrderNumber", "OrderDateCaption", "OrderDate", "OrderText", "Customer" },
                    controller.TextboxControls.Select(control => control.Textbox.Name));

                // With Invoice moved into the active selection, Initialize no longer finds the one
                // applicable report. The controller becomes invalid and lists no textboxes.
                session.Controller<RdlSelectionController>().MoveToActive(new List<string> { AddInSession.Invoice });
                controller.Initialize();
                Assert.False(controller.ValidControl);
                Assert.Empty(controller.TextboxControls);
            }
        }

        [Fact]
        public void AssignedLabelsAreSavedAndReadBack()
        {
            using (var session = new AddInSession())
            {
                var controller = Initialized(session);
                TextboxControl caption = TextRun(controller, "OrderNumberCaption");
                TextboxControl dateCaption = TextRun(controller, "OrderDateCaption");
                TextboxControl title = TextRun(controller, "Title");

                // Any assignment marks the controller unsaved until Save runs.
                controller.AssignLabel(caption, Label(controller, "lbl_ordno"), LabelAssignmentType.Reference);
                Assert.False(controller.IsSaved());
                // An expression assignment keeps the dimensions of the current expression and puts
                // in the new label name, so lbl_ordno with 1, 9 becomes lbl_orddate with 1, 9.
                controller.UpdateExpressionText(dateCaption, "=Code.tt_getLabel(\"lbl_ordno\", 1, 9)");
                controller.AssignLabel(dateCaption, Label(controller, "lbl_orddate"), LabelAssignmentType.Expression);
                // Dimensions that are not both numbers are not kept: the description's length is.
                controller.UpdateExpressionText(title, "=Code.tt_getLabel(\"lbl_salesorder\", Parameters!Width.Value, 1)");
                controller.AssignLabel(title, Label(controller, "lbl_salesorder"), LabelAssignmentType.Expression);

                // A reference assignment gives First over the label's field in the Labels dataset,
                // and the text run records the label's description.
                Assert.Equal("=First(Fields!lbl_ordno.Value, \"Labels\")", caption.Value);
                Assert.Equal("Order number", caption.TextRun.Label);
                Assert.Equal("=Code.tt_getLabel(\"lbl_orddate\", 1, 9)", dateCaption.Value);
                // "Sales order" has 11 characters, so the title gets 11 and 1.
                Assert.Equal("=Code.tt_getLabel(\"lbl_salesorder\", 11, 1)", title.Value);
                controller.Save();
                Assert.True(controller.IsSaved());

                // After Save, Initialize reads the kinds back from the saved expressions. A
                // control's name joins the textbox name and the label description with a slash.
                controller.Initialize();
                caption = TextRun(controller, "OrderNumberCaption");
                Assert.Equal(LabelAssignmentType.Reference, caption.Type);
                Assert.Equal("lbl_ordno", caption.Label);
                Assert.Equal("OrderNumberCaption/Order number", caption.Name);
                Assert.Equal(LabelAssignmentType.Expression, TextRun(controller, "OrderDateCaption").Type);

                controller.AssignLabel(TextRun(controller, "Customer"), Label(controller, "lbl_customer"), LabelAssignmentType.Reference);
                // Reset drops the unsaved Customer assignment. The controller counts as saved
                // again, and the original field expression is back.
                controller.Reset();
                Assert.True(controller.IsSaved());
                Assert.Equal("=Fields!Customer.Value", TextRun(controller, "Customer").Value);
            }
        }

        [Fact]
        public void LabelValuesComeFromTheDatasetOrTheVariantOfTheExpression()
        {
            using (var session = new AddInSession())
            {
                var controller = Initialized(session);
                TextboxControl caption = TextRun(controller, "OrderNumberCaption");

                controller.UpdateExpressionText(caption, "=First(Fields!lbl_ordno.Value, \"Labels\")");
                // A reference is resolved through the label's description in the Labels dataset.
                Assert.Equal("Order number", controller.GetLabelValue(caption));
                // Only the 1 x 12 variant is in the metadata: the 1 x 9 one comes from the server.
                controller.UpdateExpressionText(caption, "=Code.tt_getLabel(\"lbl_ordno\", 1, 9)");
                Assert.Equal("Order no.", controller.GetLabelValue(caption));
                controller.UpdateExpressionText(caption, "=First(Fields!nolabel.Value, \"Labels\")");
                // A field that is not a label throws ArgumentException, and the message names the
                // missing field.
                var failure = Assert.Throws<ArgumentException>(() => controller.GetLabelValue(caption));
                Assert.Equal(string.Format(LNConfiguratorResources.ExceptionMessageLabelNotFound, "nolabel"), failure.Message);

                // The language comes from the solution store's language property and is read
                // during Initialize, so the same expression now gives the nl variant.
                session.SolutionStore.Properties["language"] = "nl";
                controller.Initialize();
                caption = TextRun(controller, "OrderNumberCaption");
                controller.UpdateExpressionText(caption, "=Code.tt_getLabel(\"lbl_ordno\", 1, 9)");
                Assert.Equal("Ordernr.", controller.GetLabelValue(caption));
            }
        }

        [Fact]
        public void KindsAreResolvedAndTheMenuFilterIsKept()
        {
            // First over a Labels field is Reference and a tt_getLabel call is Expression. A plain
            // field value is DataReference, text without a leading = is Static, and any other
            // expression is Other.
            Assert.Equal(LabelAssignmentType.Reference, LabelAssignmentUtils.TypeResolver.Resolve("=First(Fields!lbl_ordno.Value, \"Labels\")"));
            Assert.Equal(LabelAssignmentType.Expression, LabelAssignmentUtils.TypeResolver.Resolve("=Code.tt_getLabel(\"lbl_ordno\", 1, 9)"));
            Assert.Equal(LabelAssignmentType.DataReference, LabelAssignmentUtils.TypeResolver.Resolve("=Fields!Customer.Value"));
            Assert.Equal(LabelAssignmentType.Static, LabelAssignmentUtils.TypeResolver.Resolve("Order number"));
            Assert.Equal(LabelAssignmentType.Other, LabelAssignmentUtils.TypeResolver.Resolve("=Now()"));

            using (var session = new AddInSession())
            {
                session.Open();
                var controller = session.Controller<LabelAssignmentController>();
                // The filter starts with five kinds.
                Assert.Equal(5, controller.MenuFilter.Count);

                controller.MenuFilter = new[] { LabelAssignmentType.Reference, LabelAssignmentType.Static };
                // The setter keeps exactly the kinds it was given. The kinds are compared after
                // sorting, so the order the filter keeps is not tested.
                Assert.Equal(new List<LabelAssignmentType> { LabelAssignmentType.Reference, LabelAssignmentType.Static }, controller.MenuFilter.OrderBy(type => type).ToList());
            }
        }
    }
}
