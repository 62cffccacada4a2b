// Stand-in for the report designer's report project: it keeps the credentials of the reports'
// data sources outside the report files and hands them back.
using Microsoft.ReportingServices.RdlObjectModel;

namespace Microsoft.ReportDesigner
{
    public interface IReportProject
    {
        /// <summary>
        /// The credentials kept for the data source, never null (empty credentials when none are
        /// kept).
        /// </summary>
        DataSourceCredentials GetDataSourceCredentials(DataSource dataSource);

        /// <summary>
        /// Keeps the data source's current credentials.
        /// </summary>
        void StoreDataSourceCredentials(DataSource dataSource);
    }
}
