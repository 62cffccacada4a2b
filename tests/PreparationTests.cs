/*
 * Tests round-trip the SalesOrder report of the SalesReports project through deployment and
 * development preparation. Deployment rewrites the first data source's connect string into an
 * expression over a jca_uri parameter and adds three hidden parameters. It also keeps the
 * development string in the solution store and changes the stored credentials. Development puts
 * back the string, parameters and credentials. Without a stored development string, development
 * preparation fails and returns a formatted message instead of throwing.
 */
using System.Linq;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.ReportProject;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.VisualStudio.Addin.Framework.IO;
using Microsoft.ReportDesigner;
using Microsoft.ReportingServices.RdlObjectModel;
using Xunit;

namespace LNConfigurator.Tests
{
    public class PreparationTests
    {
        [Fact]
        public void DeploymentKeepsTheDevelopmentSettingsAndDevelopmentRestoresThem()
        {
            using (var session = new AddInSession())
            {
                session.Select(AddInSession.SalesOrder);
                IReportProject reportProject = ReportProjectUtils.GetReportProject(DTEUtils.GetProject("SalesReports", session.Dte));
                DataSource dataSource = session.Load(AddInSession.SalesOrder).DataSources[0];
                // The original connect string is captured before anything changes, so later
                // asserts can compare both the store and the restored report against it.
                string developmentString = dataSource.ConnectionProperties.ConnectString.Value;
                dataSource.Credentials = new DataSourceCredentials { UserName = "lnuser", Password = "secret" };
                // Credentials are put in the project store first, so deployment has something to
                // replace and development has something to restore.
                reportProject.StoreDataSourceCredentials(dataSource);
                var controller = session.Controller<DeployAndDevelopPreparationController>();

                Assert.True(controller.PrepareForDeployment().Success);

                // The report is loaded again, so the checks see what the controller wrote rather
                // than the earlier object.
                Report deployed = session.Load(AddInSession.SalesOrder);
                Assert.StartsWith("=\"jca_uri=\" + Parameters!jca_uri.Value", deployed.DataSources[0].ConnectionProperties.ConnectString.Value);
                // The three added parameters come first and in this order.
                Assert.Equal(new[] { "jca_uri", "jca_ticket", "datafile" }, deployed.ReportParameters.Take(3).Select(parameter => parameter.Name));
                Assert.All(deployed.ReportParameters.Take(3), parameter => Assert.True(parameter.Hidden));
                // The development string is kept in the solution store under the
                // "connectionstring" key, which development later reads back.
                Assert.Equal(developmentString, session.SolutionStore.Properties["connectionstring"]);
                // After deployment the stored credentials carry the user name "x" instead of
                // "lnuser".
                Assert.Equal("x", reportProject.GetDataSourceCredentials(dataSource).UserName);

                Assert.True(controller.PrepareForDevelopment().Success);

                Report developed = session.Load(AddInSession.SalesOrder);
                Assert.Equal(developmentString, developed.DataSources[0].ConnectionProperties.ConnectString.Value);
                // Development removes every report parameter, not only the three added ones, so
                // the test report must start with none.
                Assert.Empty(developed.ReportParameters);
                DataSourceCredentials restored = reportProject.GetDataSourceCredentials(dataSource);
                Assert.Equal("lnuser", restored.UserName);
                Assert.Equal("secret", restored.Password);
            }
        }

        [Fact]
        public void DevelopmentWithoutAStoredStringFailsWithItsOwnMessage()
        {
            using (var session = new AddInSession())
            {
                // The report is selected without opening the add-in or deploying first, so the
                // solution store holds no development string.
                session.Select(AddInSession.SalesOrder);

                Result result = session.Controller<DeployAndDevelopPreparationController>().PrepareForDevelopment();

                Assert.False(result.Success);
                // The message is built from a format resource with the action name, the report
                // name and the reason, in that order.
                Assert.Equal(string.Format(LNConfiguratorResources.ExceptionMessageRdlCoversionForAction, LNConfiguratorResources.PrepareForDevelopment, AddInSession.SalesOrder, LNConfiguratorResources.NoDevelopmentConnectionString), result.Message);
            }
        }
    }
}
