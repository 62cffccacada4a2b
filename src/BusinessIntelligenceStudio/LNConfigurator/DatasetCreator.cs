using System;
using System.Xml;
using System.Collections.Generic;

using Microsoft.ReportingServices.RdlObjectModel;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator {
    /// <summary>
    /// Creates an RDL Dataset based on metadata from a ERP LN report.
    /// </summary>
    public abstract class DatasetCreator : ReportAction {

        /// <summary>
        /// Name of the dataset to create; any existing dataset with this name is replaced, and its
        /// lowercase form becomes the query path suffix.
        /// </summary>
        public string dataSetName;
        /// <summary>
        /// Element name looked up in the metadata document; each such element with a NAME attribute
        /// becomes one field.
        /// </summary>
        public string dataSetTagName;
        public string actionName;

        private XmlDocument m_reportMetaDataDocument = null;
        private string m_dataSourceName = string.Empty;
        private string m_erpLnReportName = string.Empty;

        public Report m_report;
    
        /// <summary>
        /// Abstract method that creates additional rdl field data
        /// </summary>
        /// <param name="field">The field to which additional properties can be added.</param>
        public abstract void CreateAdditionalFieldData(Field field);

        /// <summary>
        /// Abstract method that creates additional rdl dataset data
        /// </summary>
        /// <param name="dataSet">The dataset to which additional properties can be added.</param>
        public abstract void CreateAdditionalDatasetData(DataSet dataSet);

        /// <summary>
        /// The Metadata rddocument
        /// </summary>
        public XmlDocument ReportMetaDataDocument {
            get { return this.m_reportMetaDataDocument; }
            set { this.m_reportMetaDataDocument = value; }
        }

        /// <summary>
        /// Extracts the data source name and the ERP LN report name from the existing datasets of the report.
        /// </summary>
        private void SetExistingDatasetProperties() {
            // Starts empty, so nothing is left over from a report that this action ran on before.
            m_dataSourceName = string.Empty;
            m_erpLnReportName = string.Empty;
            // Iterate through datasets to extract meta data.
            foreach (DataSet dataset in m_report.DataSets) {
                // The first dataset whose command text has no slash is taken as the base report
                // query, and its text is the ERP LN report name.
                ReportExpression expression = dataset.Query.CommandText;
                string expressionValue = expression.Expression;
                // Assigned before the slash check, so if no dataset qualifies the data source of
                // the last dataset still remains set.
                m_dataSourceName = dataset.Query.DataSourceName;

                // Set meta data and exit method for first dataset without a slash.
                if (!expressionValue.Contains("/")) {
                    m_erpLnReportName = expressionValue;
                    break;
                }
            }
        }

        /// <summary>
        /// Replaces any dataset of the same name, so running the action twice does not leave
        /// duplicates.
        /// </summary>
        private DataSet CreateDataset() {
            //If dataset exists, remove it
            DataSet ds = m_report.GetDataSetByName(dataSetName);
            if (null != ds) {
                m_report.DataSets.Remove(ds);
            }

            ds = new DataSet();
            ds.Name = dataSetName;

            Query dsq = new Query();
            // For example, report "abc" and dataset "Labels" give the command text "abc/labels".
            ReportExpression rex = new ReportExpression( m_erpLnReportName + @"/" + dataSetName.ToLower());
            dsq.DataSourceName = m_dataSourceName;
            dsq.CommandText = rex;

            ds.Query = dsq;

            this.CreateAdditionalDatasetData(ds);

            return ds;
        }

        /// <summary>
        /// Creates an rdl field.
        /// </summary>
        /// <param name="fieldName">The name of the field.</param>
        /// <returns>Field rdl object</returns>
        public Field CreateDatasetField(string fieldName) {
            Field field = new Field();

            field.DataField = fieldName;
            field.Name = fieldName;

            this.CreateAdditionalFieldData(field);

            return field;
        }

        public string GetName() {
            return this.actionName;
        }

        public bool Execute(Report report) {
            this.m_report = report;

            SetExistingDatasetProperties();
            // Both values come from an existing base dataset; without one there is nothing to
            // derive the new query from, so the action reports failure.
            if (string.IsNullOrEmpty(m_erpLnReportName) || string.IsNullOrEmpty(m_dataSourceName)) {
                return false;
            }

            // Retrieve dorverenLN metadata.
            if (this.ReportMetaDataDocument == null) {
                this.ReportMetaDataDocument = LNConfiguratorUtils.GetReportMetadata(this.m_report.GetDataSourceByName(m_dataSourceName), this.m_erpLnReportName, MetaDataRetrievalMode.D);
            }

            DataSet metadataDataSet = CreateDataset();
           
            XmlNodeList dataNodes = this.ReportMetaDataDocument.GetElementsByTagName(dataSetTagName);
            foreach (XmlNode dataNode in dataNodes) {
                // Every matching element must carry a NAME attribute, or this throws a
                // NullReferenceException.
                string dataNodeName = dataNode.Attributes["NAME"].Value;
                metadataDataSet.Fields.Add(CreateDatasetField(dataNodeName));
            }

            report.DataSets.Add(metadataDataSet);
            // Cleared so the next Execute fetches fresh metadata unless a document is set again.
            this.ReportMetaDataDocument = null;
            return true;
        }
    }
}
