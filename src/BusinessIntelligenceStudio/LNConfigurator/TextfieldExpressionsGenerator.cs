/*
 * Rewrites textbox expressions so that fields typed as LN text go through the report code function
 * tt_getText instead of being shown as plain values. Execute first gathers the names of all such
 * fields from every data set. It then visits each textbox in the body, headers and footers and
 * rewrites the matching text runs. It returns true when at least one run changed.
 */
using System;
using System.Collections.Generic;
using Microsoft.ReportingServices.RdlObjectModel;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class TextfieldExpressionsGenerator : ReportAction
    {
        #region LifeCycle
        public TextfieldExpressionsGenerator(string _actionName)
        {
            actionName = _actionName;
        }
        #endregion

        private string actionName;

        public bool Execute(Report report)
        {
            bool changesMade = false;
            HashSet<string> textFields = new HashSet<string>();

            // Names from all data sets are pooled into one set, so a text run is matched by field
            // name alone, whichever data set it binds to.
            foreach (DataSet dataSet in report.DataSets)
            {
                foreach (Field field in dataSet.Fields)
                {
                    if (field.TypeName == "Dorveren.ReportingServices.Utilities.ErpLnText")
                    {
                        textFields.Add(field.Name);
                    }
                }
            }

            IList<Textbox> textboxes = ReportUtils.GetReportItems<Textbox>(report);
            foreach (Textbox item in textboxes)
            {
                ChangeTextFieldExpressionForReportItem(item, textFields, ref changesMade);
            }

            return changesMade;
        }

        void ChangeTextFieldExpressionForReportItem(Textbox item, HashSet<string> textFields, ref bool changesMade)
        {
            foreach (Paragraph paragraph in item.Paragraphs)
            {
                foreach (TextRun tr in paragraph.TextRuns)
                {
                    // Literal text runs are skipped; only expressions can reference fields.
                    if (tr.Value.IsExpression)
                    {
                        string value = tr.Value.Value;
                        // Only the first occurrence is inspected, and "=" must come directly
                        // before "Fields!". So "=Sum(Fields!Desc.Value)" is never rewritten.
                        int valueIndex = value.IndexOf("=Fields!");
                        int valueLength = value.IndexOf(".Value", Math.Max(valueIndex, 0));
                        if (valueIndex >= 0 && valueLength >= 0)
                        {
                            // += 8 to account for "=Fields!"
                            valueIndex += 8;
                            // For "=Fields!Desc.Value" the name starts at index 8 and ends at
                            // index 12, giving "Desc"; ".Value" is looked up after "=Fields!".
                            string valueFieldName = value.Substring(valueIndex, valueLength - valueIndex);
                            if (textFields.Contains(valueFieldName))
                            {
                                // Replace rewrites every occurrence of this field in the
                                // expression: "=Fields!Desc.Value & Fields!Desc.Value" becomes
                                // "=Code.tt_getText(Fields!Desc) & Code.tt_getText(Fields!Desc)".
                                ReportExpression re = new ReportExpression();
                                // The ".Value" suffix is dropped because the field object itself
                                // is passed to the code function; the rest of the expression stays.
                                re.Value = value.Replace("Fields!" + valueFieldName + ".Value", "Code.tt_getText(Fields!" + valueFieldName + ")");
                                tr.Value = re;
                                // The flag is only ever set to true, so it builds up over all
                                // textboxes of one Execute call.
                                changesMade = true;
                            }
                        }
                    }
                }
            }
        }

        public string GetName()
        {
            return actionName;
        }
    }
}
