/*
 * Defines a typed DataSet with two tables, CustomerInfo and AuthorizationInfo, and nested row
 * classes that expose each column as a typed property. The constructor creates both tables once
 * and adds them, so the properties always return the same instances that ReadXml fills by table
 * name. Each table overrides GetRowType and NewRowFromBuilder, which makes the DataTable build the
 * nested row class instead of a plain DataRow. That is what lets callers cast Rows[i] or the
 * result of Rows.Find to the typed row. AuthorizationInfo is keyed on its Key column.
 */
using System;
using System.Data;

namespace Lorderia.Framework.Security
{
    /// <summary>
    /// The licence file's data: the customer (key, licence type, expiry date) and the
    /// authorization keys with the categories that grant each one.
    /// </summary>
    [Serializable]
    public class DataSetAuthorizationInfo : DataSet
    {
        /// <summary>
        /// Both tables are readonly and added to Tables in the constructor, so replacing them would
        /// leave the DataSet and these properties out of step.
        /// </summary>
        private readonly CustomerInfoDataTable customerInfo = new CustomerInfoDataTable();
        private readonly AuthorizationInfoDataTable authorizationInfo = new AuthorizationInfoDataTable();

        public DataSetAuthorizationInfo()
        {
            DataSetName = "DataSetAuthorizationInfo";
            Tables.Add(customerInfo);
            Tables.Add(authorizationInfo);
        }

        public CustomerInfoDataTable CustomerInfo
        {
            get { return customerInfo; }
        }

        public AuthorizationInfoDataTable AuthorizationInfo
        {
            get { return authorizationInfo; }
        }

        public class CustomerInfoDataTable : DataTable
        {
            public CustomerInfoDataTable() : base("CustomerInfo")
            {
                Columns.Add("CustomerKey", typeof(string));
                Columns.Add("LicenseType", typeof(string));
                // ExpireDate is a DateTime column, so the cast in CustomerInfoRow.ExpireDate
                // succeeds only when the cell holds a value.
                Columns.Add("ExpireDate", typeof(DateTime));
            }

            protected override Type GetRowType()
            {
                // Together with NewRowFromBuilder, this makes NewRow, and the rows that ReadXml
                // loads, instances of CustomerInfoRow.
                return typeof(CustomerInfoRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CustomerInfoRow(builder);
            }
        }

        public class CustomerInfoRow : DataRow
        {
            internal CustomerInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string CustomerKey
            {
                // A cell that holds DBNull cannot be cast to string, so a row without this value
                // throws InvalidCastException here instead of returning null.
                get { return (string)this["CustomerKey"]; }
                set { this["CustomerKey"] = value; }
            }

            public string LicenseType
            {
                get { return (string)this["LicenseType"]; }
                set { this["LicenseType"] = value; }
            }

            public DateTime ExpireDate
            {
                get { return (DateTime)this["ExpireDate"]; }
                set { this["ExpireDate"] = value; }
            }
        }

        public class AuthorizationInfoDataTable : DataTable
        {
            public AuthorizationInfoDataTable() : base("AuthorizationInfo")
            {
                DataColumn key = Columns.Add("Key", typeof(string));
                Columns.Add("Description", typeof(string));
                Columns.Add("Silver", typeof(bool));
                Columns.Add("Gold", typeof(bool));
                Columns.Add("Platinum", typeof(bool));
                Columns.Add("FilterGroup", typeof(string));
                // Making Key the primary key is what allows Rows.Find to work, and adding a second
                // row with an equal Key throws ConstraintException.
                PrimaryKey = new DataColumn[] { key };
            }

            public AuthorizationInfoRow FindByKey(string key)
            {
                // Rows.Find returns null when no row has the key, and the cast keeps the null, so
                // callers must check for it.
                return (AuthorizationInfoRow)Rows.Find(key);
            }

            public AuthorizationInfoRow NewAuthorizationInfoRow()
            {
                // The new row is detached; it is stored only after it is added to Rows, and that
                // is when the primary key check runs.
                return (AuthorizationInfoRow)NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(AuthorizationInfoRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new AuthorizationInfoRow(builder);
            }
        }

        public class AuthorizationInfoRow : DataRow
        {
            internal AuthorizationInfoRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Key
            {
                get { return (string)this["Key"]; }
                set { this["Key"] = value; }
            }

            public string Description
            {
                get { return (string)this["Description"]; }
                set { this["Description"] = value; }
            }

            public bool Silver
            {
                // As with the string columns, a DBNull cell makes the bool cast throw
                // InvalidCastException.
                get { return (bool)this["Silver"]; }
                set { this["Silver"] = value; }
            }

            public bool Gold
            {
                get { return (bool)this["Gold"]; }
                set { this["Gold"] = value; }
            }

            public bool Platinum
            {
                get { return (bool)this["Platinum"]; }
                set { this["Platinum"] = value; }
            }

            public string FilterGroup
            {
                get { return (string)this["FilterGroup"]; }
                set { this["FilterGroup"] = value; }
            }
        }
    }
}
