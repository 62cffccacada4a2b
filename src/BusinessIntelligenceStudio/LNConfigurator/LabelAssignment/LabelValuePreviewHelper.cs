/*
 * Gathers, at construction, the two sources a label preview draws on: label variants from the
 * report metadata and the text of the labels dataset's fields. Initialize finds that dataset by
 * its query text and fetches metadata twice, in modes R and D. The two Get methods then hand the
 * cached data, the report and the language to LabelValueRetriever.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using Dorveren.ReportingServices.Labels;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;

using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {
    /// <summary>
    /// Retrieves data necessary for calculating label value previews.
    /// </summary>
    public class LabelValuePreviewHelper {
        
        private readonly Report _report;
        private readonly string _language = string.Empty;

        /// <summary>
        /// Replaced in Initialize; lookups through LabelValueRetriever may add backend variants to
        /// it, so it grows across calls.
        /// </summary>
        private LabelCache _labelVariants = new LabelCache();

        public LabelValuePreviewHelper( Report report, string language) {
            this._report = report;
            this._language = language;
            this.Initialize();
        }

        public Dictionary<string, string> LabelsDataset { get; set; }

        /// <summary>
        /// Gets the LabelValue for a Label contained by the report
        /// </summary>
        /// <param name="textboxControl">The TextboxControl containing the label to retrieve.</param>
        /// <returns>The label value</returns>
        public string GetLabelVariantValue(TextboxControl textboxControl) {
            return LabelValueRetriever.GetLabelVariantValue(_report, _labelVariants, textboxControl, _language);
        }

        /// <summary>
        /// Gets the LabelValue from the labelsdataset
        /// </summary>
        /// <param name="textboxControl">The TextboxControl containing the label to retrieve.</param>
        /// <returns>The label value</returns>
        public string GetLabelDatasetValue(TextboxControl textboxControl ) {
            return LabelValueRetriever.GetLabelDatasetValue(this.LabelsDataset, textboxControl);
        }

        private void Initialize() {
            //Retrieve variants
            string erpLnReportName = string.Empty;
            string labelsDataSetName = string.Empty;

            foreach( DataSet dataSet in _report.DataSets ) {
                ReportExpression expr = dataSet.Query.CommandText;
                string exprVal = expr.Expression;
                // Takes the first dataset whose query text contains "/labels" in any case. The
                // report name is the text before the first slash, so "rep/Labels" gives "rep".
                if( exprVal.ToLower().Contains( @"/labels" ) ) {
                    int index = exprVal.IndexOf( @"/", 0 );
                    labelsDataSetName = dataSet.Name;
                    erpLnReportName = exprVal.Substring( 0, index );
                    break;
                }
            }

            // No labels dataset means the constructor throws and no helper is built.
            if( string.IsNullOrEmpty( labelsDataSetName ) ) {
                throw new XmlException( string.Format( LNConfiguratorResources.ExceptionMessageCannotRetrieveLabelsDataSet ) );
            }

            // Both metadata calls use the report's first data source, not the one named in the
            // labels dataset's query.
            _labelVariants = LabelDataRetriever.RetrieveVariants( LNConfiguratorUtils.GetReportMetadata( this._report.DataSources[ 0 ], erpLnReportName, MetaDataRetrievalMode.R ), this._language );
            LabelsDataset = LabelDataRetriever.RetrieveDatasetValues( LNConfiguratorUtils.GetReportMetadata( this._report.DataSources[ 0 ], erpLnReportName, MetaDataRetrievalMode.D ), this._report.GetDataSetByName( labelsDataSetName ) );
        }
    }
}
