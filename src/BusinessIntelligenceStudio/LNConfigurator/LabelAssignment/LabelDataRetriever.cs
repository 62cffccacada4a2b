using System.Collections.Generic;
using System.Xml;

using Microsoft.ReportingServices.RdlObjectModel;

using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.ReportingServices.Labels;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {
    /// <summary>
    /// Retrieves a dataset and variant information that is used in the label assigner.
    /// </summary>
    public class LabelDataRetriever {

        /// <summary>
        /// Retrieves the label variants.
        /// </summary>
        /// <param name="reportMetaDataDocument">The backend document containing variant information.</param>
        /// <param name="language">The language to which variants were applied.</param>
        /// <returns>A LabelCache object that has been filled with variant information.</returns>
        public static LabelCache RetrieveVariants( XmlDocument reportMetaDataDocument, string language ) {
            //Load variants
            LabelCache labelVariants = new LabelCache();

            XmlNodeList labelNodes = reportMetaDataDocument.GetElementsByTagName( @"LABEL" );
            foreach( XmlNode labelNode in labelNodes ) {
                string labelName = labelNode.Attributes[ "NAME" ].Value;
                string labelValue = labelNode.InnerText;
                // HEIGHT and LENGTH must be integer attributes; a missing or non-numeric value
                // throws and stops the load.
                int height = int.Parse( labelNode.Attributes[ "HEIGHT" ].Value );
                int length = int.Parse( labelNode.Attributes[ "LENGTH" ].Value );
                // Every variant is stored under the single given language, whatever the document
                // holds.
                labelVariants.AddLabel( labelName, language, labelValue, length, height );
            }

            return labelVariants;
        }

        /// <summary>
        /// Retrieves the values for the datasets contained in the backend.
        /// </summary>
        /// <param name="reportMetaDataDocument">An XmlDocument containing the backend data.</param>
        /// <param name="dataSet">The dataset containing the fields for which values need to be retrieved.</param>
        /// <returns>A dictionary containing field name and field value pairs.</returns>
        public static Dictionary<string, string> RetrieveDatasetValues( XmlDocument reportMetaDataDocument, DataSet dataSet ) {

            Dictionary<string, string> labelsDataset = new Dictionary<string, string>();

            XmlNodeList labelNodes = reportMetaDataDocument.GetElementsByTagName( @"LABEL" );
            // The result is limited to fields of the dataset; labels with no matching field are
            // skipped.
            foreach( Field field in dataSet.Fields ) {
                foreach( XmlNode labelNode in labelNodes ) {
                    if( labelNode.Attributes[ "NAME" ].Value.Equals( field.Name ) ) {
                        // Each field name is added once; the first LABEL element with a matching
                        // name wins.
                        if( !labelsDataset.ContainsKey( field.Name ) ) {
                            labelsDataset.Add( field.Name, labelNode.InnerText );
                        }
                        break;
                    }
                }
            }
            return labelsDataset;
        }                
    }
}
