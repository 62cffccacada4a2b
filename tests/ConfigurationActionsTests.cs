/*
 * Runs the configuration actions controller against the report files of an AddInSession. Each test
 * selects one or more reports and passes a combination of action flags to ExecuteActions. It then
 * loads the report again from disk and checks the definition, not the controller's state. Repeat
 * runs are checked by taking the DateTime returned by session.Age and asserting that the file's
 * last write time still equals it afterwards, so a run with nothing to change must not write the
 * file. Some tests edit a report's raw text or XML before Select, so the controller reads the
 * altered definition.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Microsoft.ReportingServices.RdlObjectModel;
using Xunit;
using Action = Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels.ConfigurationActionsController.ConfigurationAction;

namespace LNConfigurator.Tests
{
    public class ConfigurationActionsTests
    {
        /// <summary>
        /// Looks through every Textbox in the report for an exact name and returns the first text
        /// run of its first paragraph. Single throws when the name is absent or appears twice, so a
        /// wrong name fails the test instead of checking the wrong run.
        /// </summary>
        private static TextRun TextRunOf(Report report, string textbox)
        {
            return Dorveren.BusinessIntelligenceStudio.LNConfigurator.Utils.ReportUtils.GetReportItems<Textbox>(report)
                .Single(item => item.Name == textbox).Paragraphs[0].TextRuns[0];
        }

        [Fact]
        public void LanguageIsSetOnceAndASecondRunSavesNothing()
        {
            using (var session = new AddInSession())
            {
                session.Select(AddInSession.SalesOrder);
                var controller = session.Controller<ConfigurationActionsController>();

                controller.ExecuteActions(Action.SetReportLanguage);
                // The language becomes an expression that reads the LanguageISO report parameter.
                // It is checked on a fresh load, so it proves the first run saved the file.
                Assert.Equal("=Parameters!LanguageISO.Value", session.Load(AddInSession.SalesOrder).Language);

                DateTime aged = session.Age(AddInSession.SalesOrder);
                // The second run must see that the language is already set and skip saving; a
                // rewrite would move the write time away from the value Age returned.
                controller.ExecuteActions(Action.SetReportLanguage);
                Assert.Equal(aged, File.GetLastWriteTimeUtc(session.PathOf(AddInSession.SalesOrder)));
            }
        }

        [Fact]
        public void CustomCodeIsAddedOnceWithOneModule()
        {
            using (var session = new AddInSession())
            {
                session.Select(AddInSession.SalesOrder);
                var controller = session.Controller<ConfigurationActionsController>();

                controller.ExecuteActions(Action.AddCustomCodeDeclarations);
                DateTime aged = session.Age(AddInSession.SalesOrder);
                controller.ExecuteActions(Action.AddCustomCodeDeclarations);

                Assert.Equal(aged, File.GetLastWriteTimeUtc(session.PathOf(AddInSession.SalesOrder)));
                Report report = session.Load(AddInSession.SalesOrder);
                // Splitting on the function header gives n + 1 pieces for n occurrences. One
                // declaration gives 2 - 1 = 1; a duplicate added by the second run would give 2.
                Assert.Equal(1, report.Code.Split(new[] { "Function tt_getLabel(" }, StringSplitOptions.None).Length - 1);
                // Exactly one code module names the data extension assembly, so the second run did
                // not append it again.
                Assert.Single(report.CodeModules, module => module.StartsWith("Dorveren.ReportingServices.LNDataExtension,"));
            }
        }

        [Fact]
        public void TextFieldExpressionsAreRewrittenOnlyForErpLnTextFields()
        {
            using (var session = new AddInSession())
            {
                string path = session.PathOf(AddInSession.SalesOrder);
                // Edits the raw file before selecting it, so Customer and OrderDate now use
                // OrderText inside a concatenation and inside an IIf. The ampersands are written
                // as &amp; because they land in XML text.
                File.WriteAllText(path, File.ReadAllText(path)
                    .Replace(">=Fields!Customer.Value<", ">=Fields!OrderText.Value &amp; \" / \" &amp; Fields!Customer.Value<")
                    .Replace(">=Fields!OrderDate.Value<", ">=IIf(Fields!OrderNumber.Value=Fields!OrderText.Value, \"\", Fields!OrderDate.Value)<"));
                session.Select(AddInSession.SalesOrder);

                session.Controller<ConfigurationActionsController>().ExecuteActions(Action.GenerateTextfieldExpressions);

                Report report = session.Load(AddInSession.SalesOrder);
                // Only OrderText references are wrapped in Code.tt_getText, and the wrapper takes
                // the field itself without .Value. OrderNumber and Customer stay plain field
                // values, also where they sit next to OrderText in one expression.
                Assert.Equal("=Code.tt_getText(Fields!OrderText)", TextRunOf(report, "OrderText").Value.Value);
                Assert.Equal("=Fields!OrderNumber.Value", TextRunOf(report, "OrderNumber").Value.Value);
                Assert.Equal("=Code.tt_getText(Fields!OrderText) & \" / \" & Fields!Customer.Value", TextRunOf(report, "Customer").Value.Value);
                Assert.Equal("=IIf(Fields!OrderNumber.Value=Code.tt_getText(Fields!OrderText), \"\", Fields!OrderDate.Value)", TextRunOf(report, "OrderDate").Value.Value);
            }
        }

        [Fact]
        public void LabelsAndPropertiesDatasetsComeFromTheMetadataOnce()
        {
            using (var session = new AddInSession())
            {
                session.Select(AddInSession.SalesOrder);
                var controller = session.Controller<ConfigurationActionsController>();

                // Both dataset flags go in one call, and the call is repeated. The Single lookups
                // below fail if the second run added a duplicate dataset.
                controller.ExecuteActions(Action.AddLabelsDataset | Action.AddPropertiesDataset);
                controller.ExecuteActions(Action.AddLabelsDataset | Action.AddPropertiesDataset);

                Report report = session.Load(AddInSession.SalesOrder);
                // The new datasets must reuse the data source of the report's base SalesOrder
                // dataset.
                string dataSource = report.GetDataSetByName("SalesOrder").Query.DataSourceName;
                DataSet labels = report.DataSets.Single(dataSet => dataSet.Name == "Labels");
                // The command text is the LN report name, salesorder01, followed by /labels.
                Assert.Equal("salesorder01/labels", labels.Query.CommandText.Value);
                Assert.Equal(dataSource, labels.Query.DataSourceName);
                // Fields follow the label order of the report metadata, and every field is typed
                // as a string.
                Assert.Equal(new[] { "lbl_salesorder", "lbl_ordno", "lbl_orddate", "lbl_customer" }, labels.Fields.Select(field => field.Name));
                Assert.All(labels.Fields, field => Assert.Equal("System.String", field.TypeName));

                DataSet properties = report.DataSets.Single(dataSet => dataSet.Name == "Properties");
                Assert.Equal("salesorder01/properties", properties.Query.CommandText.Value);
                Assert.Equal(new[] { "ConnectionString", "LanguageISO", "CompanyNumber", "ReportTitle" }, properties.Fields.Select(field => field.Name));
                // Each Properties field gets a hidden report parameter of the same name, whose
                // default value comes from that field of the Properties dataset.
                foreach (Field field in properties.Fields)
                {
                    ReportParameter parameter = report.ReportParameters.Single(p => p.Name == field.Name);
                    Assert.True(parameter.Hidden);
                    Assert.Equal("Properties", parameter.DefaultValue.DataSetReference.DataSetName);
                    Assert.Equal(field.Name, parameter.DefaultValue.DataSetReference.ValueField);
                }
            }
        }

        [Fact]
        public void AReportWithoutBaseDatasetReportsNoChange()
        {
            using (var session = new AddInSession())
            {
                string path = session.PathOf(AddInSession.SalesOrder);
                // Removes the whole DataSets element through the XML DOM and saves it, so the
                // report has no base dataset to copy a data source from.
                var document = new XmlDocument();
                document.Load(path);
                var dataSets = document.GetElementsByTagName("DataSets")[0];
                dataSets.ParentNode.RemoveChild(dataSets);
                document.Save(path);
                session.Select(AddInSession.SalesOrder);
                DateTime aged = session.Age(AddInSession.SalesOrder);

                session.Controller<ConfigurationActionsController>().ExecuteActions(Action.AddLabelsDataset);

                // Without a base dataset the action completes without throwing and leaves the file
                // unwritten.
                Assert.Equal(aged, File.GetLastWriteTimeUtc(path));
            }
        }

        [Fact]
        public void AnUnknownLNReportStopsTheRunNamingActionAndReport()
        {
            using (var session = new AddInSession())
            {
                string path = session.PathOf(AddInSession.CreditNote);
                // Renames the LN report name inside CreditNote, so the metadata lookup for it
                // fails.
                File.WriteAllText(path, File.ReadAllText(path).Replace(">creditnote01<", ">unknown01<"));
                session.Select(AddInSession.CreditNote, AddInSession.SalesOrder);

                // Asks for two actions on two reports; the failure comes out as a plain Exception.
                var failure = Assert.Throws<Exception>(() => session.Controller<ConfigurationActionsController>().ExecuteActions(Action.SetReportLanguage | Action.AddLabelsDataset));

                // The message begins with the resource text, filled with the action's display
                // name, the report path and an empty third argument. StartsWith is used because
                // the reply's detail follows that text.
                Assert.StartsWith(string.Format(LNConfiguratorResources.ExceptionMessageRdlCoversionForAction, "Add Labels dataset", AddInSession.CreditNote, ""), failure.Message);
                // The error detail carries the unknown report name and an <ERROR> marker.
                Assert.Contains("unknown01", failure.Message);
                Assert.Contains("<ERROR>", failure.Message);
                // Neither report has a language afterwards, including SalesOrder, which had
                // nothing wrong with it.
                Assert.Null(session.Load(AddInSession.CreditNote).Language);
                Assert.Null(session.Load(AddInSession.SalesOrder).Language);
            }
        }

        [Fact]
        public void ADataSourceWithoutCredentialsFailsWhileNoHandlerIsCached()
        {
            using (var session = new AddInSession())
            {
                // The data source has only a connect string for the local port of the session and
                // no credentials.
                var dataSource = new DataSource { ConnectionProperties = new ConnectionProperties() };
                dataSource.ConnectionProperties.ConnectString = "Hostname=127.0.0.1;Port=" + session.Port;

                // The first call without credentials throws ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => LNConfiguratorUtils.GetReportMetadata(dataSource, "salesorder01", MetaDataRetrievalMode.D));

                dataSource.Credentials = new DataSourceCredentials();
                // With empty credentials the call returns metadata that has a label node.
                Assert.NotNull(LNConfiguratorUtils.GetReportMetadata(dataSource, "salesorder01", MetaDataRetrievalMode.D).SelectSingleNode("RETURN_VALUE/LABEL"));
                // With credentials reset to null the call now succeeds. Something from the
                // successful call is kept for this connection and used by later calls.
                dataSource.Credentials = null;
                Assert.NotNull(LNConfiguratorUtils.GetReportMetadata(dataSource, "salesorder01", MetaDataRetrievalMode.D).SelectSingleNode("RETURN_VALUE/LABEL"));
            }
        }
    }
}
