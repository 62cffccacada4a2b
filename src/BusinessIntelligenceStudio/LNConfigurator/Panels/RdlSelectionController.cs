/*
 * Keeps the context's report selection in line with the reports found in the open solution. On
 * each context refresh it drops active names that no longer exist and makes every other found
 * report inactive. It then sorts both lists, saves them to the store through the context and calls
 * Update so the panel redraws. The move methods shift names between the lists and go through the
 * same sort, save and update step. RdlRetriever must be set before a refresh with a selection,
 * since ContextRefreshed uses it.
 */
using System;
using System.Collections.Generic;
using Dorveren.VisualStudio.Addin.Framework;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels
{
    public class RdlSelectionController : Controller
    {
        private RdlRetriever rdlRetriever;

        public RdlSelectionController(Controller.UpdateListener updateListener) : base(updateListener) {}

        internal RdlSelection RdlSelection
        {
            get { return ((LNConfiguratorContext) Context).RdlSelection; }
            set { ((LNConfiguratorContext) Context).RdlSelection = value; }
        }

        public RdlRetriever RdlRetriever
        {
            get { return rdlRetriever; }
            set { rdlRetriever = value; }
        }

        protected override void ContextRefreshed()
        {
            base.ContextRefreshed();
            RdlSelection = ((LNConfiguratorContext)Context).RdlSelection;
            if(RdlSelection != null)
            {
                // A fresh list from the solution; names are removed from it below, so whatever
                // remains are the reports not marked active.
                List<String> rdlsInSolution = RdlRetriever.RetrieveRdls();

                // filter out non-existings in foldername
                List<String> actives = new List<string>();
                // Example: active [a, x] and solution [a, b]. Here a is kept and x is dropped as
                // not found, and the remaining [b] becomes the inactive list. The earlier inactive
                // list is discarded and rebuilt from the solution.
                foreach (String active in RdlSelection.ActiveRdls)
                {
                    if (rdlsInSolution.Contains(active))
                    {
                        actives.Add(active);
                    }
                    // Removed whether found or not, so a name kept as active never also lands in
                    // the inactive list.
                    rdlsInSolution.Remove(active);
                }

                // get the real selected active ones.
                RdlSelection.ActiveRdls = actives;

                //get the new (unselected) ones and add them to the inactives
                RdlSelection.InActiveRdls = rdlsInSolution;

                SelectionChanged();
            }

        }

        /// <summary>
        /// Sorts, saves and then redraws, so the stored lists and the shown lists are both in
        /// sorted order.
        /// </summary>
        private void SelectionChanged()
        {
            SortRdlSelection();
            ((LNConfiguratorContext) Context).SaveRdlSelectionToStore();

            Update();
        }

        private void SortRdlSelection()
        {
            SortRdlSelection(RdlSelection);
        }

        private void SortRdlSelection(RdlSelection rdlSelection)
        {
            // Uses the default string comparison of List.Sort.
            rdlSelection.ActiveRdls.Sort();
            rdlSelection.InActiveRdls.Sort();
        }

        internal void MoveToInActive(List<String> list)
        {
            Move(list, RdlSelection.ActiveRdls, RdlSelection.InActiveRdls);
        }

        internal void MoveToActive(List<String> list)
        {
            Move(list, RdlSelection.InActiveRdls, RdlSelection.ActiveRdls);
        }

        /// <summary>
        /// Remove has no effect for a name that is not in source, while Add still appends it. The
        /// whole list is moved before a single save and update.
        /// </summary>
        private void Move(List<String> list, List<String> source, List<String> target)
        {
            foreach(String str in list)
            {
                source.Remove(str);
                target.Add(str);
            }

            SelectionChanged();
        }
    }
}
