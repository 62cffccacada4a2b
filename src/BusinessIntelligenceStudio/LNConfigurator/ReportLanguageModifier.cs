/*
 * Report action that sets a report's Language to an expression reading the LanguageISO parameter,
 * so the report language follows that parameter when the report runs.
 */
using System;
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class ReportLanguageModifier : ReportAction
    {
        private const string LanguageExpression = "=Parameters!LanguageISO.Value";

        private string actionName;

        public ReportLanguageModifier(String _actionName)
        {
            actionName = _actionName;
        }

        public bool Execute(Report report)
        {
            // Returns true only when the report was changed; a report already using the expression
            // is left as is and returns false.
            bool update = !LanguageExpression.Equals(report.Language);
            if (update)
            {
                report.Language = LanguageExpression;
            }
            return update;
        }

        public string GetName()
        {
            // Returns the name given at construction.
            return actionName;
        }
    }
}
