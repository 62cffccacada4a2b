/*
 * Configures the base dataset creator for a dataset named "Properties" with tag "PROPERTY". It
 * adds a ConnectionString field to that dataset. For each field handed to
 * CreateAdditionalFieldData, it adds a hidden report parameter whose default value is read from
 * the same-named field of this dataset.
 */
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    public class PropertiesDatasetCreator : DatasetCreator
    {
        public PropertiesDatasetCreator(string actionName)
        {
            this.actionName = actionName;
            this.dataSetName = "Properties";
            this.dataSetTagName = "PROPERTY";
        }

        public override void CreateAdditionalFieldData(Field field)
        {
            // The parameter takes the field's name, so the parameter and the dataset field share
            // one name.
            m_report.ReportParameters.Add(CreateReportParameter(field.Name));
        }

        public override void CreateAdditionalDatasetData(DataSet dataSet)
        {
            dataSet.Fields.Add(CreateDatasetField("ConnectionString"));
        }

        private ReportParameter CreateReportParameter(string parameterName)
        {
            // Any existing parameter with that name is removed first, so running again replaces
            // the parameter instead of adding a duplicate.
            ReportParameter reportParameter = (ReportParameter) m_report.GetReportParameterByName(parameterName);
            if (null != reportParameter)
            {
                m_report.ReportParameters.Remove(reportParameter);
            }
            reportParameter = new ReportParameter();
            reportParameter.Name = parameterName;
            reportParameter.Hidden = true;
            // Example: a field named Language yields a hidden parameter Language whose default
            // value comes from the Language field of the Properties dataset.
            DataSetReference dataSetReference = new DataSetReference();
            dataSetReference.DataSetName = dataSetName;
            dataSetReference.ValueField = parameterName;
            DefaultValue defaultValue = new DefaultValue();
            defaultValue.DataSetReference = dataSetReference;
            reportParameter.DefaultValue = defaultValue;
            return reportParameter;
        }
    }
}
