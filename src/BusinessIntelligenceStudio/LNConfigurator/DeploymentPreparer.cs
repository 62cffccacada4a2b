/*
 * Rewrites a report so that its LN data source takes its connection string from hidden report
 * parameters. The report's earlier literal connection string is kept in the solution store for a
 * later return to development. Store must be set before Execute.
 */
using System;
using Microsoft.ReportingServices.RdlObjectModel;
using Dorveren.VisualStudio.Addin.Framework;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class DeploymentPreparer: Preparer, ReportAction
    {
        /// <summary>
        /// Report expression that joins the values of the jca_uri, jca_ticket and datafile
        /// parameters into one connection string.
        /// </summary>
        protected const string ConnectStringValue
            = @"=""jca_uri=" + @""" + Parameters!jca_uri.Value + "";jca_ticket=" + 
            @""" + Parameters!jca_ticket.Value + "";datafile=" + @""" + Parameters!datafile.Value";

        public DeploymentPreparer(string actionName) : base(actionName) { }
        public bool Execute(Report report)
        {
            if (Store == null)
                throw new Exception(LNConfiguratorResources.NoPreferenceStoreAvailable);

            var reportConnectString = GetExpressionForConnectString(report);

            // A connect string that already contains the jca_uri tag was prepared before. Only
            // when the tag is absent are dummy credentials set on the LN data source.
            if (!reportConnectString.Contains(ParameterTagDictionary[LNReportParameter.jca_uri] + "="))
            {
                var lnDataSource = GetLnDataSource(report);
                if (lnDataSource != null)
                    ReportProjectCredentialsHelper.SetDummyCredentials(lnDataSource, Store);
            }

            ExecuteWithCredentials(report, reportConnectString);

            return true;
        }

        private void ExecuteWithCredentials(Report report, string reportConnectString)
        {
            // The development connection string is saved only if the store has none and the
            // report's string is not already the parameter expression. This way, preparing for
            // deployment twice does not overwrite the saved string with the expression.
            if (!store.Properties.ContainsKey("connectionstring")
                || String.IsNullOrEmpty(store.Properties["connectionstring"]))
            {
                if (!String.IsNullOrEmpty(reportConnectString)
                    && !reportConnectString.Contains(ParameterTagDictionary[LNReportParameter.jca_uri] + "="))
                {
                    store.Properties["connectionstring"] = reportConnectString;
                    store.Save();
                }
            }

            SetExpressionForConnectString(report, ConnectStringValue);
            // Adds one hidden parameter for each LNReportParameter value; the expression set just
            // above refers to them.
            foreach (LNReportParameter lnParameter in Enum.GetValues(typeof(LNReportParameter)))
            {
                SetHiddenParameter(report, ParameterTagDictionary[lnParameter]);
            }
        }
    }
}
