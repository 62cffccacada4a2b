/*
 * Reverses the deployment preparation. It restores the LN data source credentials from the
 * solution store, puts the saved connection string back into the report, and removes the LN report
 * parameters. Execute needs Store to be set, and it fails when no development connection string
 * has been saved.
 */
using System;
using Microsoft.ReportingServices.RdlObjectModel;
using Dorveren.VisualStudio.Addin.Framework;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class DevelopmentPreparer: Preparer, ReportAction
    {
        public DevelopmentPreparer(string actionName) : base(actionName) { }

        public bool Execute(Report report)
        {
            if (Store == null)
                throw new Exception(LNConfiguratorResources.NoPreferenceStoreAvailable);

            executeWithCredentials(report);

            return true;
        }

        private void executeWithCredentials(Report report)
        {
            var lnDataSource = GetLnDataSource(report);
            if (lnDataSource != null)
                ReportProjectCredentialsHelper.RestoreCredentials(GetLnDataSource(report), Store);

            var connectString = store.Properties.ContainsKey("connectionstring") ? store.Properties["connectionstring"] : null;
            // The credentials were already restored on the report object before this check, so a
            // failure here leaves that change in place.
            if (String.IsNullOrEmpty(connectString))
            {
                throw new Exception(LNConfiguratorResources.NoDevelopmentConnectionString);
            }

            SetExpressionForConnectString(report, connectString);
            foreach (LNReportParameter lnParameter in Enum.GetValues(typeof(LNReportParameter)))
            {
                // Removes each LNReportParameter that deployment preparation added as a hidden
                // parameter.
                RemoveReportParameter(report, ParameterTagDictionary[lnParameter]);
            }
        }
    }
}
