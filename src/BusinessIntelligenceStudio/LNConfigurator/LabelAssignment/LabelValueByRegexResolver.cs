using System.Collections.Generic;
using System.Text.RegularExpressions;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {

    /// <summary>
    /// <see cref="LabelValueResolver"/> implementation that resolves the <see cref="Utils.Label"/> value by matching its LabelAssignmentType value with data from the input.
    /// </summary>
    public class LabelValueByRegexResolver : LabelValueResolver {
        
        private readonly IDictionary<LabelAssignmentType, KeyValuePair<Regex, int>> _regexDictionary;

        public LabelValueByRegexResolver(IDictionary<LabelAssignmentType, KeyValuePair<Regex, int>> regexDictionary) {
            this._regexDictionary = regexDictionary;
        }

        #region LabelValueResolver Members

        public string Resolve(string value, LabelAssignmentType type) {
            // Types missing from the dictionary, such as Other, give null. If the regex does not
            // match, the group value is an empty string.
            return _regexDictionary.ContainsKey(type) ? _regexDictionary[type].Key.Match(value).Groups[_regexDictionary[type].Value].Value : null; 
        }

        #endregion
    }
}
