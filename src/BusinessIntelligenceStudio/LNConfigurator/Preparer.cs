/*
 * A base class with helpers that edit an RDL report object model. They read or write the connect
 * string of the report's first data source, creating it with a fixed name and provider if it is
 * missing. They also make a named parameter a hidden string parameter at the front of the list, or
 * remove one by name. The class holds the action name reported by GetName and a solution store
 * that is set through Store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class Preparer
    {
        /// <summary>
        /// This name is used only when SetExpressionForConnectString has to create the data source.
        /// </summary>
        protected const string DataSourceNameValue = "DataSource1";
        protected const string DataProviderValue = "INFORERPLN";
        /// <summary>
        /// Each enum value maps to a tag string spelled like its own name.
        /// </summary>
        protected static readonly System.Collections.Generic.Dictionary<LNReportParameter, string> ParameterTagDictionary = 
            new System.Collections.Generic.Dictionary<LNReportParameter, string>
            {
                {LNReportParameter.jca_uri, "jca_uri"},
                {LNReportParameter.jca_ticket, "jca_ticket"},
                {LNReportParameter.datafile, "datafile"}
            };

        private readonly string _actionName;

        protected LNConfiguratorSolutionStore store;

        public Preparer(string actionName)
        {
            _actionName = actionName;
        }

        /// <summary>
        /// Returns an empty string when the report has no data source or the first one has no
        /// connection properties.
        /// </summary>
        protected string GetExpressionForConnectString(Microsoft.ReportingServices.RdlObjectModel.Report report)
        {
            var dataSource = GetLnDataSource(report);
            if (dataSource != null && dataSource.ConnectionProperties != null)
            {
                return dataSource.ConnectionProperties.ConnectString.Value;
            }
            return "";
        }

        /// <summary>
        /// For example, a report with no data sources gets a new "DataSource1" data source. An
        /// existing first data source keeps its name, but its provider and connect string are
        /// overwritten.
        /// </summary>
        protected void SetExpressionForConnectString(Microsoft.ReportingServices.RdlObjectModel.Report report, string connectionString)
        {
            var dataSource = GetLnDataSource(report);
            if (dataSource == null)
            {
                dataSource = new Microsoft.ReportingServices.RdlObjectModel.DataSource { Name = DataSourceNameValue };
                report.DataSources.Add(dataSource);
            }
            if (dataSource.ConnectionProperties == null)
            {
                dataSource.ConnectionProperties = new Microsoft.ReportingServices.RdlObjectModel.ConnectionProperties();
            }
            dataSource.ConnectionProperties.DataProvider = DataProviderValue;
            dataSource.ConnectionProperties.ConnectString = connectionString;
        }

        /// <summary>
        /// The parameter is created or moved to index 0, so the last name set ends up first. For
        /// example, setting jca_uri and then jca_ticket leaves jca_ticket, jca_uri, followed by the
        /// rest. Type, prompt, hidden flag and default are then reset, which drops any earlier
        /// default value.
        /// </summary>
        protected void SetHiddenParameter(Microsoft.ReportingServices.RdlObjectModel.Report report, string lnReportParameterName)
        {
            var parameter = report.ReportParameters.FirstOrDefault(p=>p.Name.Equals(lnReportParameterName));
            if (parameter == null)
            {
                parameter = new Microsoft.ReportingServices.RdlObjectModel.ReportParameter { Name = lnReportParameterName };
            }
            else
            {
                report.ReportParameters.Remove(parameter);
            }
            report.ReportParameters.Insert(0, parameter);
            parameter.DataType = Microsoft.ReportingServices.RdlObjectModel.DataTypes.String;
            parameter.Prompt = lnReportParameterName;
            parameter.Hidden = true;
            parameter.DefaultValue = null;
        }

        /// <summary>
        /// The break stops right after the removal, so only the first parameter with that name is
        /// removed and the query is never advanced over the changed collection.
        /// </summary>
        protected void RemoveReportParameter(Microsoft.ReportingServices.RdlObjectModel.Report report, string lnReportParameterName){
            foreach (Microsoft.ReportingServices.RdlObjectModel.ReportParameter parameter in (from parameter in report.ReportParameters where parameter.Name.Equals(lnReportParameterName) select parameter))
            {
                report.ReportParameters.Remove(parameter);
                break;
            }
        }

        /// <summary>
        /// The first data source counts as the LN one; the method returns null when the report has
        /// none.
        /// </summary>
        protected Microsoft.ReportingServices.RdlObjectModel.DataSource GetLnDataSource(Microsoft.ReportingServices.RdlObjectModel.Report report)
        {
            return report.DataSources.FirstOrDefault();
        }

        public string GetName()
        {
            return _actionName;
        }

        /// <summary>
        /// The constructor does not set this, so it stays null until a caller assigns it.
        /// </summary>
        public LNConfiguratorSolutionStore Store
        {
            get { return store; }
            set { store = value; }
        }

        public enum LNReportParameter
        {
            datafile, jca_ticket, jca_uri
        }
    }
}
