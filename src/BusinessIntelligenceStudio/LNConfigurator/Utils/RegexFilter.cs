/*
 * Accepts a string when the regular expression matches anywhere in it, unless the pattern is
 * anchored; null is rejected without running the regex.
 */
using System;
using System.Text.RegularExpressions;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils {
    public class RegexFilter : Filter<string> {
        private readonly Regex _regex;

        public RegexFilter(String regex)
            : this(new Regex(regex)) {
        }
        public RegexFilter(Regex regex) {
            _regex = regex;
        }

        #region Filter Members

        public bool Accept(String value) {
            return value != null && _regex.IsMatch(value);
        }

        #endregion
    }
}
