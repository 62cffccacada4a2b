// Stand-in for the report designer's report project (IReportProject) and its file project
// hierarchy: it keeps a copy of each data source's credentials by DataSourceID, else by name.
using System.Collections.Generic;
using Microsoft.DataWarehouse.VsIntegration.Shell.Project;
using Microsoft.ReportDesigner;
using Microsoft.ReportingServices.RdlObjectModel;

namespace VisualStudio.StandIn
{
    public class StandInReportProject : IReportProject
    {
        private readonly Dictionary<string, DataSourceCredentials> _credentials =
            new Dictionary<string, DataSourceCredentials>();

        public DataSourceCredentials GetDataSourceCredentials(DataSource dataSource)
        {
            DataSourceCredentials credentials;
            return _credentials.TryGetValue(KeyOf(dataSource), out credentials)
                ? Copy(credentials)
                : new DataSourceCredentials();
        }

        public void StoreDataSourceCredentials(DataSource dataSource)
        {
            string key = KeyOf(dataSource);
            if (dataSource.Credentials == null)
            {
                _credentials.Remove(key);
            }
            else
            {
                _credentials[key] = Copy(dataSource.Credentials);
            }
        }

        private static DataSourceCredentials Copy(DataSourceCredentials credentials)
        {
            return new DataSourceCredentials { UserName = credentials.UserName, Password = credentials.Password };
        }

        private static string KeyOf(DataSource dataSource)
        {
            return string.IsNullOrEmpty(dataSource.DataSourceID) ? dataSource.Name ?? "" : dataSource.DataSourceID;
        }
    }

    /// <summary>
    /// The hierarchy a ProjectExt holds; its manager is the project's IReportProject for a report
    /// project, another object for other projects.
    /// </summary>
    public class StandInFileProjectHierarchy : IFileProjectHierarchy
    {
        public StandInFileProjectHierarchy(object projectManager)
        {
            ProjectManager = projectManager;
        }

        public object ProjectManager { get; private set; }
    }
}
