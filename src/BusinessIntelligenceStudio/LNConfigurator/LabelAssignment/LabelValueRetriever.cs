using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

using Dorveren.ReportingServices.Labels;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Resources;
using Dorveren.BusinessIntelligenceStudio.LNConfigurator.Panels;

using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator.LabelAssignment {

    /// <summary>
    /// Retrieves label values
    /// </summary>
    public class LabelValueRetriever {

        public static string GetLabelVariantValue( Report report,  LabelCache labelVariants, TextboxControl textboxControl, string language) {
            //Get label code.
            string labelCode = textboxControl.Label;

            // Determine height.
            string retrievedLabelValue = string.Empty;

            // The textbox value must hold numeric ",height,length)"; without that, the group values
            // are empty and Convert.ToInt32 throws a FormatException.
            Regex regexLabelDimensions = new Regex( ",\\s*(\\d+)\\s*,\\s*(\\d+)\\s*\\)" );
            Match match = regexLabelDimensions.Match( textboxControl.Value );
            int height = Convert.ToInt32( match.Groups[ 1 ].Value );
            int length = Convert.ToInt32( match.Groups[ 2 ].Value );

            // Cached variants are checked first, so the backend is contacted only when the variant
            // is missing.
            retrievedLabelValue = labelVariants.GetLabelValue( labelCode, language, height, length ).Value;

            // We couldn't find the variant, so try to retrieve it from the backend.
            if( string.IsNullOrEmpty( retrievedLabelValue ) ) {
                // Backend variants are added to the cache passed in, so later lookups for this
                // label code are served locally.
                AddLabelVariants( LNConfiguratorUtils.GetLabelVariants( report.DataSources[ 0 ], labelCode, language ), labelVariants, labelCode, language );
                retrievedLabelValue = labelVariants.GetLabelValue( labelCode, language, height, length ).Value;
            }

            if( string.IsNullOrEmpty( retrievedLabelValue ) ) {
                // Still missing after the backend fetch, so the label has no variant with these
                // dimensions in this language.
                throw new ArgumentException( string.Format( LNConfiguratorResources.ExceptionMessageLabelVariantNotFound, labelCode ) );
            }

            return retrievedLabelValue;
        }

        /// <summary>
        /// Adds a label variant to the internal label cache.
        /// </summary>
        /// <param name="backendVariants">The variants from the backend.</param>
        /// <param name="labelVariants">The local cache to which the variants need to be added.</param>
        /// <param name="labelCode">The labelcode that is used in the new variant.</param>
        /// <param name="language">The language of the labels that are used in the new variant.</param>
        private static void AddLabelVariants( XmlElement backendVariants, LabelCache labelVariants, string labelCode,  string language )
        {
            XmlNodeList labelVariantNodes = backendVariants.GetElementsByTagName(@"LABEL");

            foreach (XmlNode labelVariantNode in labelVariantNodes)
            {
                string labelVariantValue = labelVariantNode.InnerText;

                // Each LABEL element needs integer HEIGHT and LENGTH attributes, or parsing
                // throws.
                int height = int.Parse(labelVariantNode.Attributes["HEIGHT"].Value);
                int length = int.Parse(labelVariantNode.Attributes["LENGTH"].Value);

                labelVariants.AddLabel( labelCode, language, labelVariantValue, length, height );
            }
        }

        /// <summary>
        /// Gets the label value from the labelsdataset
        /// </summary>
        /// <returns>The label value</returns>
        /// <exception cref="ArgumentException">When the label could not be found in the dataset.</exception>
        public static string GetLabelDatasetValue( Dictionary<string, string> labelsDataset, TextboxControl textboxControl ) {
            //Get label code.
            string labelCode = textboxControl.Label;

            // Throws instead of returning null so that callers can report the label code that was
            // not found.
            if( !labelsDataset.ContainsKey( labelCode ) ) {
                throw new ArgumentException( string.Format( LNConfiguratorResources.ExceptionMessageLabelNotFound, labelCode ) );
            }

            return labelsDataset[ labelCode ];
        }
    }
}
