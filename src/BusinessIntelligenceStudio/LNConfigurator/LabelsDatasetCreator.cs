/*
 * Sets up DatasetCreator for a dataset named Labels with tag name LABEL. Each field is typed as a
 * string, and nothing extra is added to the dataset itself.
 */
using Microsoft.ReportingServices.RdlObjectModel;


namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class LabelsDatasetCreator : DatasetCreator
    {
        public LabelsDatasetCreator(string actionName)
        {
            this.actionName = actionName;
            this.dataSetName = "Labels";
            this.dataSetTagName = "LABEL";
        }

        public override void CreateAdditionalFieldData(Field field)
        {
            field.TypeName = "System.String";
        }

        public override void CreateAdditionalDatasetData(DataSet dataSet)
        {
            
        }
    }
}
