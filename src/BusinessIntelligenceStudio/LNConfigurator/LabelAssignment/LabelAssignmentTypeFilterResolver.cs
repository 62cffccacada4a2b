/*
 * Works out a LabelAssignmentType for a textbox value by testing an ordered list of type/filter
 * pairs. It returns the type paired with the first filter that accepts the value.
 */
using System.Collections.Generic;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {
    /// <summary>
    /// Resolves the <see cref="LabelAssignmentType"/> by receiving a textbox value and iteratively applying filters to determine the type.
    /// </summary>
    public class LabelAssignmentTypeFilterResolver : LabelAssignmentTypeResolver {

        private readonly IList<KeyValuePair<LabelAssignmentType, Filter<string>>> _filters;

        public LabelAssignmentTypeFilterResolver(IList<KeyValuePair<LabelAssignmentType, Filter<string>>> filters) {
            this._filters = filters;
        }

        #region LabelAssignmentTypeResolver Members

        public LabelAssignmentType Resolve(string value) {
            // List order decides overlaps: when two filters both accept a value, the earlier
            // pair's type wins.
            foreach (KeyValuePair<LabelAssignmentType, Filter<string>> pair in _filters) {
                if (pair.Value.Accept(value)) {
                    return pair.Key;
                }
            }

            // Reached when no filter accepts the value, including when the list is empty.
            return LabelAssignmentType.Other;
        }

        #endregion
    }
}
