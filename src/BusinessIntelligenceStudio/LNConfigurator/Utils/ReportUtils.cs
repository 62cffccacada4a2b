/*
 * Collects report items whose runtime type is exactly T from each section's body, page header and
 * page footer, descending depth-first into contained items. Results are ordered section by
 * section: body first, then header, then footer.
 */
using System.Collections.Generic;
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils {
    public class ReportUtils {
        private ReportUtils() {
        }

        public static IList<T> GetReportItems<T>(Report report)
            where T : ReportItem {
            IList<T> items = new List<T>();

            foreach (ReportSection section in report.ReportSections) {
                AddReportItemsOfType(section.Body.ReportItems, items);

                // Page, header and footer are each optional, so each is checked before its items
                // are read.
                if (section.Page != null && section.Page.PageHeader != null) {
                    AddReportItemsOfType(section.Page.PageHeader.ReportItems, items);
                }

                if (section.Page != null && section.Page.PageFooter != null) {
                    AddReportItemsOfType(section.Page.PageFooter.ReportItems, items);
                }
            }

            return items;
        }

        private static void AddReportItemsOfType<T>(IEnumerable<ReportItem> itemList, IList<T> items)
            where T : ReportItem {
            foreach (ReportItem item in itemList) {
                // This is an exact type comparison, so subclasses of T are not collected. Children
                // are searched whether or not the item itself matched.
                if (item.GetType().Equals(typeof(T))) {
                    items.Add((T)item);
                }

                AddChildReportItemsOfType(item, items);
            }
        }

        private static void AddChildReportItemsOfType<T>(ReportItem item, IList<T> items)
            where T : ReportItem {
            foreach (ReportItem childItem in item.ContainedReportItems) {
                if (childItem.GetType().Equals(typeof(T))) {
                    items.Add((T)childItem);
                }

                AddChildReportItemsOfType(childItem, items);
            }
        }
    }
}
