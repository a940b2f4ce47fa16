using System;
using System.CodeDom.Compiler;
using System.Management;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;




namespace Lorderia.Framework.Security
{
    /// <summary>
    /// Hidden from COM callers.
    /// </summary>
    [ ComVisible(false) ]
    /// <summary>
    /// A implementation of <see cref="ExcelLicenseProvider"/> class license.
    /// </summary>
    public class LorderiaLicense : System.ComponentModel.License
    {
        #region Members

        /// <summary> 
        /// Managing license categories.
        /// </summary>
        private  LicenseCategory    m_licenseCategory;

        /// <summary>
        /// Authorization formulary for using the application.
        /// </summary>
        private ExcelLicenseProvider  m_licenseProvider;

        /// <summary>
        /// Dataset de verification contains information about licenses 
        /// and their levels corresponding to applications.
        /// </summary>
        private DataSetAuthorizationInfo m_dataSetAuthInfo;

        #endregion Members
        
        #region Properties

        /// <summary>
        /// This method is no longer used with the Lorderia license.
        /// </summary>
        /// <returns>an empty string ("").</returns>
        public override string LicenseKey
        {
            get
            {
              // Keys are looked up through the dataset instead of this single key string.
              return "";
            }
        }

        /// <summary>
        /// Allows to access to the dataset containing the information of license check .
        /// </summary>
        /// <returns>a structured view of the xml file LorderiaLic.lic in <see cref="DataSetAuthorizationInfo"/> object.</returns>
        private DataSetAuthorizationInfo DataSetAuthInfo
        {
            get
            {
                return this.m_dataSetAuthInfo;
            }
        }

        /// <summary>
        /// Allows to access to the authorization forms for Application.
        /// </summary>
        /// <value><see cref="ExcelLicenseProvider"/> object instance.</value>  
        public  ExcelLicenseProvider LicenseProvider
        {
            get
            {
                return this.m_licenseProvider;
            }
        }
       
        /// <summary>
        /// Allows access to the license category.
        /// </summary>
        /// <returns><see cref="LicenseCategory"/> type.</returns>  
        public LicenseCategory LicenseCategory
        {
            get
            {
                return this.m_licenseCategory;
            }
        }

        #endregion Properties      


        #region Constructors_and_Destructors

        /// <summary>
        /// <see cref="LorderiaLicense"/> constructor.
        /// </summary>
        /// <param name="licenseProvider">instance of <see cref="ExcelLicenseProvider"/>.</param> 
        /// <param name="dataSetAuthInfo">License verification dataset of <see cref="DataSetAuthorizationInfo"/> type.</param> 
        /// <param name="licenseCategory">Application license category of <see cref="LicenseCategory"/> type.</param> 
        public LorderiaLicense(ExcelLicenseProvider licenseProvider, DataSetAuthorizationInfo dataSetAuthInfo, LicenseCategory licenseCategory)
        {
            this.m_licenseProvider = licenseProvider;
            this.m_dataSetAuthInfo = dataSetAuthInfo;
            this.m_licenseCategory= licenseCategory;
        }

        /// <summary>
        /// This method verifies the existence of the license key.
        /// </summary>
        /// <param name="authorizationKey">Authorization key to check.</param>
        /// <returns>Key existence state</returns>
        public bool LicenseKeyExist(string authorizationKey)
        {
            DataSetAuthorizationInfo  dsAI = this.DataSetAuthInfo;
            if(dsAI != null)
            {
                DataSetAuthorizationInfo .AuthorizationInfoDataTable dataTable = dsAI.AuthorizationInfo;
                DataSetAuthorizationInfo .AuthorizationInfoRow row = null;
                // The lookup is by primary key, so each key can appear at most once in the table.
                row = dataTable.FindByKey(authorizationKey);
                if(row != null)
                {
                    return true;
                }
                // A missing key and a missing dataset both give false.
                return false;
            }
            return false;
        }

        /// <summary>
        /// This method adds the license key to the list of authorized license.
        /// </summary>
        /// <param name="authorizationKey">Authorization key to check.</param>
        /// <param name="description">An optional description for this key.</param>
        /// <param name="filter">The application filter "FrameProcessor, Frame or IPA".</param>
        public void AddLicenseKey(string authorizationKey, string description, string filter)
        {
            DataSetAuthorizationInfo dsAI = this.DataSetAuthInfo;
            if (dsAI != null)
            {
                DataSetAuthorizationInfo .AuthorizationInfoDataTable dataTable = dsAI.AuthorizationInfo;
                DataSetAuthorizationInfo .AuthorizationInfoRow row = null;
                row = dataTable.FindByKey(authorizationKey);
                // A key already present is left unchanged; its description and group are not
                // updated.
                if (row == null)
                {
                    row = dataTable.NewAuthorizationInfoRow();
                    row.BeginEdit();
                    row.Key = authorizationKey;
                    row.Description = description;
                    // A newly added key is granted for every category, so LicenseGranted returns
                    // true for it whatever the tier.
                    row.Silver = true;
                    row.Gold = true;
                    row.Platinum = true;
                    row.FilterGroup = filter;
                    row.EndEdit();
                    // The row exists only in memory until SerializeAuthorizationKeys is called.
                    dataTable.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Checks whether access is allowed to the feature for which it's called.
        /// </summary>
        /// <param name="authorizationKey">serial number of the key license.</param>
        /// <returns>Boolean</returns>
        public bool LicenseGranted(string authorizationKey )
        {
            bool ret = false;
            // Unlike the other lookups, there is no null check on the dataset here, so this throws
            // once the object is disposed or was built without a dataset.
            DataSetAuthorizationInfo.AuthorizationInfoDataTable dataTable = this.DataSetAuthInfo.AuthorizationInfo;
            DataSetAuthorizationInfo.AuthorizationInfoRow row = null;
            row = dataTable.FindByKey(authorizationKey);
            if (row != null)
            {
                // The stored key row holds one flag per category; only the flag of this licence's
                // own category decides.
                switch ( this.LicenseCategory )
                {
                    case LicenseCategory.Silver:
                        ret = row.Silver;
                        break;

                    case LicenseCategory.Gold:
                        ret = row.Gold;
                        break;

                    case LicenseCategory.Platinum:
                        ret = row.Platinum;
                        break;

                    // Any category other than the three listed denies access.
                    default:
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// This method save the list of license authorized.
        /// </summary>
        public void SerializeAuthorizationKeys()
        {
            // Without a provider the keys cannot be saved and the call does nothing.
            if(this.m_licenseProvider != null)
            {
                this.m_licenseProvider.SerializeAuthInfo(this.DataSetAuthInfo);
            }
        }

        /// <summary>
        /// Call the <see cref="Dispose"/> method.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            // Finalization is suppressed because the dataset is released here.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases memory of the <see cref="DataSetAuthorizationInfo"/> object.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // if DataSetAuthInfo is not null dispose it.
                if (m_dataSetAuthInfo != null)
                {
                    m_dataSetAuthInfo.Dispose();
                }
            }
            // Cleared in both paths so later lookups return false instead of using a disposed
            // dataset; LicenseGranted still throws.
            m_dataSetAuthInfo = null;
        }
        #endregion
    }
}
