using Dorveren.VisualStudio.Addin.Framework;
using Microsoft.ReportingServices.RdlObjectModel;

namespace Dorveren.BusinessIntelligenceStudio.LNConfigurator
{
    /// <summary>
    /// Utility to make the ReportProject edit-able, by removing the credentials, but maintaining them for later restore.
    /// </summary>
    public class ReportProjectCredentialsHelper
    {
        /// <summary>
        /// Saved values are keyed by DataSourceID plus these suffixes, so two data sources with the
        /// same ID share one saved pair.
        /// </summary>
        private const string DummyUser = "x";
        private const string DummyPassword = "";
        private const string UsernameSuffix = ".username";
        private const string PasswordSuffix = ".password";

        /// <summary>
        /// Private constructor to prevent instantiating, since the only goal of the class is to set and restore static credentials.
        /// </summary>
        private ReportProjectCredentialsHelper()
        {
        }

        /// <summary>
        /// Sets the datasource credentials to dummy values and saves them in the store if they are not null.
        /// </summary>
        /// <param name="dataSource">a report project datasource object.</param>
        /// <param name="store">a store object.</param>
        public static void SetDummyCredentials(DataSource dataSource, AbstractStore store)
        {
            // Missing credentials are created first so the encrypted values can be read and
            // written without a null check.
            if (dataSource.Credentials == null)
            {
                dataSource.Credentials = new DataSourceCredentials();
            }
            // The encrypted values are saved before the dummies are set; reversing the order would
            // save the dummy values instead.
            store.Properties[dataSource.DataSourceID + UsernameSuffix] = dataSource.Credentials.EncryptedUserName;
            // If this runs twice before a restore, the second call saves the dummy credentials
            // over the real ones.
            store.Properties[dataSource.DataSourceID + PasswordSuffix] = dataSource.Credentials.EncryptedPassword;

            dataSource.Credentials.UserName = DummyUser;
            dataSource.Credentials.Password = DummyPassword;
        }

        /// <summary>
        /// Restores dataSource credentials from the store, if the credentials were previously set with the setDummyCredentials method.
        /// </summary>
        /// <param name="dataSource">a report project datasource object.</param>
        /// <param name="store">a store object.</param>
        public static void RestoreCredentials(DataSource dataSource, AbstractStore store)
        {
            if (dataSource.Credentials == null)
            {
                dataSource.Credentials = new DataSourceCredentials();
            }
            // Restores only when both keys exist; if either is missing the credentials are left as
            // they are.
            if (store.Properties.ContainsKey(dataSource.DataSourceID + UsernameSuffix) 
                && store.Properties.ContainsKey(dataSource.DataSourceID + PasswordSuffix))
            {
                dataSource.Credentials.EncryptedUserName = store.Properties[dataSource.DataSourceID + UsernameSuffix];
                dataSource.Credentials.EncryptedPassword = store.Properties[dataSource.DataSourceID + PasswordSuffix];
            }
        }


    }
}
