/*
 * Form with two list boxes showing the active and inactive reports of the controller's selection.
 * Buttons move either the selected items or all items across, through the controller. Each move
 * ends in the controller's update listener, SetListValues here, so both boxes are refilled from
 * the selection rather than edited in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public partial class RdlSelectionPanel : Form
    {
        RdlSelectionController controller;
        public RdlSelectionPanel()
        {
            // SetListValues becomes the update listener, so every controller Update refills both
            // boxes.
            controller = new RdlSelectionController(SetListValues);
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds both boxes from the controller's lists, which drops any items the user had
        /// selected.
        /// </summary>
        private void SetListValues()
        {
            fillRdls(applicableReports, controller.RdlSelection.ActiveRdls);
            fillRdls(nonApplicableReports, controller.RdlSelection.InActiveRdls);
        }

        /// <returns> the panel. </returns>
        public Panel Panel
        {
            get { return panel; }
        }

        public RdlSelectionController Controller
        {
            get { return controller; }
        }

        private void fillRdls(ListBox listBox, List<String> rdls)
        {
            // Clear followed by AddRange replaces all items, keeping the sorted order of the
            // controller's lists.
            ListBox.ObjectCollection items = listBox.Items;
            items.Clear();
            items.AddRange(rdls.ToArray());
        }

        private void toNonApplicableButton_Click(object sender, EventArgs e)
        {
            controller.MoveToInActive(ToList(applicableReports.SelectedItems));
        }

        private void toApplicableButton_Click(object sender, EventArgs e)
        {
            controller.MoveToActive(ToList(nonApplicableReports.SelectedItems));
        }

        private void allToNonApplicableButton_Click(object sender, EventArgs e)
        {
            controller.MoveToInActive(ToList(applicableReports.Items));
        }

        private void allToApplicableButton_Click(object sender, EventArgs e)
        {
            controller.MoveToActive(ToList(nonApplicableReports.Items));
        }

        private void switchButton_Click(object sender, EventArgs e)
        {
            // Both snapshots are taken first, because the first move refills the boxes and clears
            // their selections. For example, with a selected on the left and b on the right, a
            // moves to inactive and then b moves to active.
            List<String> activeRdlsSelected = ToList(applicableReports.SelectedItems);
            List<String> inActiveRdlsSelected = ToList(nonApplicableReports.SelectedItems);

            controller.MoveToInActive(activeRdlsSelected);
            controller.MoveToActive(inActiveRdlsSelected);
        }

        private void switchAllButton_Click(object sender, EventArgs e)
        {
            // Both snapshots are taken first; otherwise, after the first move, the inactive box
            // would also hold the names just moved, and they would be switched back.
            List<String> activeRdls = ToList(applicableReports.Items);
            List<String> inActiveRdls = ToList(nonApplicableReports.Items);

            controller.MoveToInActive(activeRdls);
            controller.MoveToActive(inActiveRdls);
        }

        /// <summary>
        /// The foreach cast requires every item to be a string, which holds because fillRdls adds
        /// only strings.
        /// </summary>
        private List<String> ToList(ICollection collection)
        {
            List<string> result = new List<string>();
            foreach(String str in collection)
            {
                result.Add(str);
            }
            return result;
        }
    }
}
