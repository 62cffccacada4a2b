/*
 * Collects the reports in the open solution as project-relative paths such as
 * "Reports/Sales/Q1.rdl". It walks each project's items through the Visual Studio automation model
 * and descends into physical folders. It adds items that are physical files ending in ".rdl" and
 * items whose kind matches a fixed kind string. These paths are the names the selection lists
 * hold.
 */
using System;
using EnvDTE;
using EnvDTE80;
using Constants = EnvDTE.Constants;
using System.Collections.Generic;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class RdlRetriever
    {
        private DTE2 applicationObject;
        /// <summary>
        /// Compared against ProjectItem.Kind; an item of this kind counts as a report whatever its
        /// file name.
        /// </summary>
        private String REPORT_KIND = "{f14b399a-7131-4c87-9e4b-1186c45ef12d}";

        public RdlRetriever(DTE2 _applicationObject)
        {
            this.applicationObject = _applicationObject;
        }

        public List<String> RetrieveRdls()
        {
            List<String> rdls = new List<String>();
            // With no solution or no projects, the result is an empty list.
            if (this.applicationObject.Solution != null && this.applicationObject.Solution.Projects != null)
            {
                foreach (Project project in this.applicationObject.Solution.Projects)
                {
                    addProjectItems(project.ProjectItems, project.Name, rdls);
                }
            }
            return rdls;
        }

        private void addProjectItems(ProjectItems pr_items, string iName, List<String> rdls)
        {
            foreach (ProjectItem item in pr_items)
            {
                // The path is built before the kind test. For example, project Reports, folder
                // Sales and item Q1.rdl give "Reports/Sales/Q1.rdl".
                string name = iName + "/" + item.Name;
                // EndsWith is case-sensitive here, so a file ending in ".RDL" does not match the
                // first rule.
                if (((item.Kind == Constants.vsProjectItemKindPhysicalFile) && item.Name.EndsWith(".rdl")) || item.Kind.Equals(REPORT_KIND))
                {
                    rdls.Add(name);
                }
                else if (item.Kind == Constants.vsProjectItemKindPhysicalFolder)
                {
                    // Only physical folders are descended into; items of any other kind, and their
                    // children, are skipped.
                    addProjectItems(item.ProjectItems, name, rdls);
                }
            }
        }
    }
}
