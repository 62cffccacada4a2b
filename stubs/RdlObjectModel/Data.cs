// Replaces the RDL object model for this project: data sources, data sets and report parameters.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.ReportingServices.RdlObjectModel
{
    public class DataSource : ReportObject
    {
        public string Name
        {
            get { return GetAttribute("Name"); }
            set { SetAttribute("Name", value); }
        }

        /// <summary>
        /// Read-only in this stub, whereas the RDL object model's DataSource also lets DataSourceID
        /// be set.
        /// </summary>
        public string DataSourceID
        {
            get { return GetValue("rd:DataSourceID"); }
        }

        public ConnectionProperties ConnectionProperties
        {
            get { return GetChild<ConnectionProperties>(); }
            set { SetChild(value); }
        }

        /// <summary>
        /// Not part of the file: the report project keeps the credentials.
        /// </summary>
        public DataSourceCredentials Credentials { get; set; }
    }

    public class ConnectionProperties : ReportObject
    {
        public string DataProvider
        {
            get { return GetValue("DataProvider"); }
            set { SetValue("DataProvider", value); }
        }

        public ReportExpression ConnectString
        {
            get { return new ReportExpression(GetValue("ConnectString")); }
            set { SetValue("ConnectString", value.Value); }
        }
    }

    /// <summary>
    /// User name and password; the encrypted forms are protected for the current user and can be
    /// set to restore them.
    /// </summary>
    public class DataSourceCredentials
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string EncryptedUserName
        {
            get { return Protect(UserName); }
            set { UserName = Unprotect(value); }
        }

        public string EncryptedPassword
        {
            get { return Protect(Password); }
            set { Password = Unprotect(value); }
        }

        private static string Protect(string text)
        {
            return text == null ? null : Convert.ToBase64String(
                ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser));
        }

        private static string Unprotect(string text)
        {
            return string.IsNullOrEmpty(text) ? text : Encoding.UTF8.GetString(
                ProtectedData.Unprotect(Convert.FromBase64String(text), null, DataProtectionScope.CurrentUser));
        }
    }

    public class DataSet : ReportObject
    {
        private IList<Field> fields;

        public string Name
        {
            get { return GetAttribute("Name"); }
            set { SetAttribute("Name", value); }
        }

        public Query Query
        {
            get { return GetChild<Query>(); }
            set { SetChild(value); }
        }

        public IList<Field> Fields
        {
            get { return fields ?? (fields = GetList<Field>("Fields", "Field")); }
        }
    }

    public class Query : ReportObject
    {
        public string DataSourceName
        {
            get { return GetValue("DataSourceName"); }
            set { SetValue("DataSourceName", value); }
        }

        public ReportExpression CommandText
        {
            get { return new ReportExpression(GetValue("CommandText")); }
            set { SetValue("CommandText", value.Value); }
        }
    }

    public class Field : ReportObject
    {
        public string Name
        {
            get { return GetAttribute("Name"); }
            set { SetAttribute("Name", value); }
        }

        public string DataField
        {
            get { return GetValue("DataField"); }
            set { SetValue("DataField", value); }
        }

        public string TypeName
        {
            get { return GetValue("rd:TypeName"); }
            set { SetValue("rd:TypeName", value); }
        }
    }

    public class ReportParameter : ReportObject
    {
        public ReportParameter()
        {
            DataType = DataTypes.String;
        }

        public string Name
        {
            get { return GetAttribute("Name"); }
            set { SetAttribute("Name", value); }
        }

        /// <summary>
        /// Set-only in this stub, and DataTypes holds String alone; the RDL object model's
        /// ReportParameter also lets DataType be read, and its DataTypes has further types such as
        /// Boolean and Integer.
        /// </summary>
        public DataTypes DataType
        {
            set { SetValue("DataType", value.ToString()); }
        }

        public string Prompt
        {
            get { return GetValue("Prompt"); }
            set { SetValue("Prompt", value); }
        }

        public bool Hidden
        {
            get { return string.Equals(GetValue("Hidden"), "true", StringComparison.OrdinalIgnoreCase); }
            set { SetValue("Hidden", value ? "true" : null); }
        }

        public DefaultValue DefaultValue
        {
            get { return GetChild<DefaultValue>(); }
            set { SetChild(value); }
        }
    }

    public class DefaultValue : ReportObject
    {
        public DataSetReference DataSetReference
        {
            get { return GetChild<DataSetReference>(); }
            set { SetChild(value); }
        }
    }

    public class DataSetReference : ReportObject
    {
        public string DataSetName
        {
            get { return GetValue("DataSetName"); }
            set { SetValue("DataSetName", value); }
        }

        public string ValueField
        {
            get { return GetValue("ValueField"); }
            set { SetValue("ValueField", value); }
        }
    }
}
