using System;
using System.Text.RegularExpressions;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {

    /// <summary>
    /// Assigns a label value to a Textbox.
    /// </summary>
    public class LabelAssigner {

        private const string DefaultReferenceFormat = "=First(Fields!{0}.Value, \"Labels\")";
        private const string DefaultExpressionFormat = "=Code.tt_getLabel(\"{0}\", {1}, {2})";
        private const string StandardLabelFunction = "Code.tt_getLabel";

        /// <summary>
        /// Takes two comma-separated numeric arguments before a closing parenthesis, for example
        /// ",3,20)" gives height 3 and length 20.
        /// </summary>
        private static readonly Regex _regexLabelDimensions = new Regex(",\\s*(\\d+)\\s*,\\s*(\\d+)\\s*\\)");

        /// <summary>
        /// Constructor that assigns default values
        /// </summary>
        public LabelAssigner() {
            this.ReferenceFormat = DefaultReferenceFormat;
            this.ExpressionFormat = DefaultExpressionFormat;
        }

        /// <summary>
        /// Assigns a label value to a textbox.
        /// </summary>
        /// <param name="textboxControl">The Textbox that receives the label value.</param>
        /// <param name="labelControl">The Label from which to retrieve the label name and LabelDescription.</param>
        /// <param name="labelAssignmentType">The output type of the value.</param>
        public void AssignLabel(TextboxControl textboxControl, LabelControl labelControl, LabelAssignmentType labelAssignmentType) {
            string assignmentFormat;
            switch (labelAssignmentType) {
                case LabelAssignmentType.Reference:
                    assignmentFormat = this.ReferenceFormat;
                    textboxControl.Value = string.Format(assignmentFormat, labelControl.Name);
                    break;
                case LabelAssignmentType.Expression:
                    // Defaults to height 10 and length 1 when no dimensions are already present
                    // and the label has no description.
                    int height = 10;
                    int length = 1;
                    assignmentFormat = this.ExpressionFormat;
                    // Custom formats may leave out the dimension placeholders, so only the
                    // placeholders present in the format are filled.
                    if (assignmentFormat.Contains("{1}")) {
                        // Keeps the dimensions of an existing label expression so that reassigning
                        // a label does not reset them.
                        if (textboxControl.Value.Contains(StandardLabelFunction) && _regexLabelDimensions.IsMatch(textboxControl.Value)) {
                            Match match = _regexLabelDimensions.Match(textboxControl.Value);
                            height = Convert.ToInt32(match.Groups[1].Value);
                            length = Convert.ToInt32(match.Groups[2].Value);
                        } else if (labelControl.Description != null) {
                            // Uses the length of the description as the height value, for example
                            // "Total" gives 5.
                            height = labelControl.Description.Length;
                        }
                        if (assignmentFormat.Contains("{2}")) {
                            textboxControl.Value = string.Format(assignmentFormat, labelControl.Name, height, length);
                        } else {
                            textboxControl.Value = string.Format(assignmentFormat, labelControl.Name, height);
                        }
                    } else {
                        textboxControl.Value = string.Format(assignmentFormat, labelControl.Name);
                    }
                    break;
                case LabelAssignmentType.DataReference:
                case LabelAssignmentType.Static:
                case LabelAssignmentType.Other:
                default:
                    throw new InvalidOperationException("Invalid enum value \"" + labelAssignmentType + "\" for this method");
            }

            // Runs for both valid types; an invalid type throws above, so the text run is never
            // changed.
            textboxControl.TextRun.Label = labelControl.Description;
        }

        /// <summary>
        /// Gets or sets the format used for the reference.
        /// </summary>
        public string ReferenceFormat { get; set; }

        /// <summary>
        /// Gets or sets the format used for the expression.
        /// </summary>
        public string ExpressionFormat { get; set; }
    }
}
