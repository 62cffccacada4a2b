/*
 * Holds the regex patterns for the four textbox value shapes and wires them into two shared
 * default resolvers. One resolver picks a LabelAssignmentType from a value; the other extracts the
 * label name from it. Both read the same regex instances, so changing a pattern changes type
 * detection and name extraction together. A value that no pattern matches falls through to Other.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {
    /// <summary>
    /// Utility class for assigning labels.
    /// </summary>
    public class LabelAssignmentUtils {

        /// <summary>
        /// Regex that matches a label reference
        /// </summary>
        public static readonly Regex ReferenceRegex = new Regex(@"^=(First|Last)\(Fields!(.+)\.Value,[ ]*\""Labels\""\)$");

        /// <summary>
        /// Regex that matches a label expression
        /// </summary>
        public static readonly Regex ExpressionRegex = new Regex(@"^=[cC]ode\.tt_getLabel\(\""(.+)\"",[ ]*\d+,[ ]*\d+\)$");

        /// <summary>
        /// Regex that matches a reference to data
        /// </summary>
        public static readonly Regex DataReferenceRegex = new Regex(@"^=Fields!(.+)\.Value$");

        /// <summary>
        /// Regex that matches static value
        /// </summary>
        public static readonly Regex StaticRegex = new Regex(@"^([^=].*)$");        

        /// <summary>
        /// Patterns are tried in this order. "=First(Fields!x.Value, \"Labels\")" is Reference. An
        /// expression needs exactly two numeric arguments, so "=Code.tt_getLabel(\"x\", 3)" matches
        /// nothing and becomes Other. Static matches any non-empty value not starting with "=", so
        /// an empty string also resolves to Other.
        /// </summary>
        private static readonly LabelAssignmentTypeResolver DefaultTypeResolver = new LabelAssignmentTypeFilterResolver(new List<KeyValuePair<LabelAssignmentType, Filter<string>>>() {
            new KeyValuePair<LabelAssignmentType, Filter<string>>(LabelAssignmentType.Reference, new RegexFilter(ReferenceRegex)),
            new KeyValuePair<LabelAssignmentType, Filter<string>>(LabelAssignmentType.Expression, new RegexFilter(ExpressionRegex)),
            new KeyValuePair<LabelAssignmentType, Filter<string>>(LabelAssignmentType.DataReference, new RegexFilter(DataReferenceRegex)),
            new KeyValuePair<LabelAssignmentType, Filter<string>>(LabelAssignmentType.Static, new RegexFilter(StaticRegex))
        });

        /// <summary>
        /// The int is the capture group that holds the label name. Reference uses group 2 because
        /// group 1 captures First or Last: "=Last(Fields!x.Value,\"Labels\")" yields "x". Other has
        /// no entry, so resolving it gives null.
        /// </summary>
        private static readonly LabelValueResolver DefaultLabelValueResolver = new LabelValueByRegexResolver(new Dictionary<LabelAssignmentType, KeyValuePair<Regex, int>>() {
            {LabelAssignmentType.Reference, new KeyValuePair<Regex, int>(ReferenceRegex, 2)},
            {LabelAssignmentType.Expression, new KeyValuePair<Regex, int>(ExpressionRegex, 1)},
            {LabelAssignmentType.DataReference, new KeyValuePair<Regex, int>(DataReferenceRegex, 1)},
            {LabelAssignmentType.Static, new KeyValuePair<Regex, int>(StaticRegex, 1)},
        });

        /// <summary>
        /// Default <see cref="LabelAssignmentTypeResolver"/>.
        /// </summary>
        public static LabelAssignmentTypeResolver TypeResolver {
            // Returns the same shared instance on every call.
            get {
                return DefaultTypeResolver;
            }
        }

        /// <summary>
        /// Default <see cref="LabelValueResolver"/>.
        /// </summary>
        public static LabelValueResolver LabelValueResolver {
            get {
                return DefaultLabelValueResolver;
            }
        }

    }
}
