/*
 * Provides a Windows Forms control for editing license data held in a DataSetAuthorizationInfo and
 * writing it out as a signed XML license file. The constructor binds the grid and detail fields to
 * the dataset and wires two handlers that keep the category dropdown and the current authorization
 * row in step, using the mFilterGroup flag so they do not feed back into each other. Rows arrive
 * from AddAuthorizationInfo, the add dialog or an opened file. Saving commits edits, writes the
 * dataset with its schema and then signs that file in place with the RSA key built from
 * PrivateKeyXml.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using System.Data;
using System.Reflection;
using System.Collections.Generic;
using System.Management;

namespace Ixtador.Framework.Security
{
	public class LicenseGenerator : System.Windows.Forms.UserControl
	{					
		/// <summary>
		/// True only while the position-changed handler copies a row's category into btrCategory;
		/// the combo's change handler checks it so that this programmatic selection is not written
		/// back into the row.
		/// </summary>
		private bool mFilterGroup = false;				
		/// <summary>
		/// Signing key source in XML form; it must be set before saving, since SignLicenseFile
		/// builds its RSA key from it.
		/// </summary>
		private string _privateKeyXml;		         
		/// <summary>
		/// Passed to IxtadorLicenseProvider.GetFingerprint when a key is retrieved, and stored as
		/// given in the customer row by InitCustomerInfo.
		/// </summary>
		private string _fingerprintContents;
		private string _strDefaultLicenseFileName;

		/// <summary>
		/// View bound to the grid; DilterGroup sets its RowFilter, and InitAuthorizations replaces
		/// it with an unfiltered view.
		/// </summary>
		private DataView _dv;
		/// <summary>
		/// Second view over the same table that receives the same filter expression as _dv.
		/// </summary>
		private DataView _dvFilter;

		private System.Windows.Forms.DataGrid dgAuthorizations;
		private System.Windows.Forms.DataGridTextBoxColumn cAuthorizationDescription;
		private System.Windows.Forms.DataGridTextBoxColumn cKey;
		private System.Windows.Forms.DataGridBoolColumn cSilver;
		private System.Windows.Forms.DataGridBoolColumn cGold;
		private System.Windows.Forms.DataGridBoolColumn cPlatinum;
		private System.Windows.Forms.Button btBuild;
		private System.Windows.Forms.Button brCancel;
		private System.Windows.Forms.DataGridTableStyle grCustomers;

		private DataSetAuthorizationInfo myLicenseData;
		private System.Windows.Forms.Panel grX;
		private System.Windows.Forms.Label brCompany;
		private System.Windows.Forms.TextBox brName;
		private System.Windows.Forms.Label brYears;
		private System.Windows.Forms.TextBox brCompanyName;
		private System.Windows.Forms.DateTimePicker brStart;
		private System.Windows.Forms.Label brEmail;
		private System.Windows.Forms.Label brWork;
		private System.Windows.Forms.DateTimePicker brEnd;
		private System.Windows.Forms.Label brHome;
		private System.Windows.Forms.ComboBox btrCategory;
		private Button btrelease;
		private Panel brTop;
		private GroupBox brControls;
		private Splitter splitter2;
		private Splitter splitter1;
		private Button brCreate;
		private Label label15;
		private TabControl bTabControl1;
		private Panel bAuthorizationFilterControl;
		private Label brFilterGroup;
		private ComboBox brFilterGroupName;
		private TabPage bTabPage1;
		private Label label16;
		private Button brAdd;
		
		public LicenseGenerator()
		{				
			InitializeComponent();
			
			// A process named devenv is the Visual Studio designer host; there the dataset, views,
			// bindings and handlers are all skipped, so those fields stay null at design time.
			if (String.Compare(System.Diagnostics.Process.GetCurrentProcess().ProcessName, "devenv",
				StringComparison.OrdinalIgnoreCase) != 0)
			{
				_strDefaultLicenseFileName = "IxtadorLicense.xml";
				myLicenseData = new DataSetAuthorizationInfo();
				InitAuthorizationOptions();
				_dv = new DataView(myLicenseData.AuthorizationInfo);
				_dvFilter = new DataView(myLicenseData.AuthorizationInfo);
				dgAuthorizations.DataMember = String.Empty;
				dgAuthorizations.DataSource = _dv;                                

				brName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.myLicenseData, "LicenseeName"));
				brCompanyName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.myLicenseData, "CompanyName"));
				brStart.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.myLicenseData, "StartDateTime"));
				brEnd.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.myLicenseData, "ExpiryDateTime"));

				// control updates license category dropdown
				CurrencyManager cmLicenseInfo = (CurrencyManager)this.BindingContext[myLicenseData, "AuthorizationInfo"];
				// When the current authorization row changes, its Category text is parsed to
				// LicenseCategory and mapped to a combo index: Silver 0, Gold 1, Platinum 2. For a
				// row holding Platinum the combo moves to index 2; that raises
				// SelectedIndexChanged, which sees mFilterGroup set and leaves the row alone.
				// Enum.Parse throws ArgumentException if the text is not a member name.
				cmLicenseInfo.PositionChanged += new System.EventHandler(
					delegate(object s, System.EventArgs arg) { 
						mFilterGroup = true;
						btrCategory.SuspendLayout();

						DataRowView rowView = null;
						CurrencyManager cm = (CurrencyManager)s;
						// A position of -1 means the list has no current row, as with an empty
						// table.
						if(cm.Position >= 0) {
							rowView = cm.Current as DataRowView;
							if(rowView != null)
							{
								String oldCat =  rowView["Category"].ToString();
								LicenseCategory cat =
									(LicenseCategory) Enum.Parse(typeof (LicenseCategory), oldCat);
								switch(cat)
								{
									case LicenseCategory.Silver:
										btrCategory.SelectedIndex = 0;
										break;
									case LicenseCategory.Gold:
										btrCategory.SelectedIndex = 1;
										break;
									case LicenseCategory.Platinum:
										btrCategory.SelectedIndex = 2;
										break;
								}
							}
							btrCategory.ResumeLayout(false);
							mFilterGroup = false;
						}
					}
					);

				// init license category combo
				btrCategory.SelectedIndex = 1;
				// Selecting a category writes its name into the current row's Category column,
				// mapping index 0, 1, 2 to Silver, Gold, Platinum; with no current row it only
				// warns. Gold is selected above before this handler is attached, so that default
				// touches no row.
				btrCategory.SelectedIndexChanged +=
					new System.EventHandler(delegate (object s, System.EventArgs arg) 
					{
						if(!IsFilterGrouping())
						{
							// update license category in authorization   
							CurrencyManager cmLicInfo = (CurrencyManager)
								this.BindingContext[myLicenseData, "AuthorizationInfo"];
							if(cmLicInfo.Position >= 0) 
							{
								DataRowView rowView = cmLicInfo.Current as DataRowView;
								if(rowView != null)
								{
									// BeginEdit and EndEdit bracket the change so it is committed
									// to the underlying row in one step.
									rowView.BeginEdit();
									switch(btrCategory.SelectedIndex)
									{
										case 0:
											rowView["Category"] = LicenseCategory.Silver.ToString();
											break;
										case 1:
											rowView["Category"] = LicenseCategory.Gold.ToString();
											break;
										case 2:
											rowView["Category"] = LicenseCategory.Platinum.ToString();
											break;
									}
									rowView.EndEdit();
								}
							}
							else
							{
								MessageBoxOptions ops = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
									MessageBoxOptions.RtlReading : 0;
								MessageBox.Show("No license authorization selected. Please add authorization",
									ApplicationInformation.ApplicationName,
									MessageBoxButtons.OK,
									MessageBoxIcon.Exclamation,
									MessageBoxDefaultButton.Button1,
									ops);
							}
						}
					}
					);

				// Choosing a filter group re-filters the grid through DilterGroup.
				brFilterGroupName.SelectedIndexChanged +=
					new System.EventHandler(delegate (object s, System.EventArgs arg) 
					{
						DilterGroup();
					}
					);
			}
		}

		/// <summary>
		/// Read by btRetrieve_Click and InitCustomerInfo at the moment they run, so a new value
		/// takes effect on their next call.
		/// </summary>
		public string FingerprintContents
		{
			get {return _fingerprintContents;}
			set {_fingerprintContents = value;}
		}		

		public string DefaultLicenseFileName
		{
			get {return _strDefaultLicenseFileName;}
			set {_strDefaultLicenseFileName = value;}
		}

		private bool IsFilterGrouping()
		{
			return mFilterGroup;
		}

		private void FilterGroupinging(bool isFiltering)
		{
			mFilterGroup = isFiltering;
		}

		/// <summary>
		/// Also handed to the provider created when a license file is opened.
		/// </summary>
		public string PrivateKeyXml
		{
			get {return _privateKeyXml;}
			set {_privateKeyXml = value;}
		}
	
		// commits pending edits and checks that the selected authorization has a key
		private void Create()
		{
			// commit changes 
			myLicenseData.CustomerInfo.AcceptChanges();
			myLicenseData.AuthorizationInfo.AcceptChanges();
			       
			// Only the current row of the AuthorizationInfo currency manager is checked: a missing
			// or empty _Key shows an error and returns, and having no current row shows a
			// different error.
			CurrencyManager cmLicenseInfo = (CurrencyManager)
				this.BindingContext[myLicenseData, "AuthorizationInfo"];
			if(cmLicenseInfo.Position >= 0) 
			{
				DataRowView rowView = cmLicenseInfo.Current as DataRowView;
				// The as cast yields null for a DBNull value, so both a null column and an empty
				// string count as a missing key.
				string strKey = rowView["_Key"] as string;
				if (strKey == null || strKey.Length == 0)
				{
					MessageBoxOptions ops = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
						MessageBoxOptions.RtlReading : 0;
					MessageBox.Show("An authorization key is required in order to create a licensing file.",
						ApplicationInformation.ApplicationName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1,
						ops);
					return;
				}
			}
			else
			{
				MessageBoxOptions ops = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
					MessageBoxOptions.RtlReading : 0;
				MessageBox.Show("No license authorization selected. Please add authorization",
					ApplicationInformation.ApplicationName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1,
					ops);
			}
		}     
				
		/// <summary>
		/// Adds an enveloped XML-DSig signature to an in-memory document with the same steps as
		/// SignLicenseFile, without loading or saving any file.
		/// </summary>
		private void AddXMLSignature(XmlDocument doc) 
		{
			RSACryptoServiceProvider key = RSACryptoHelper.CreateRSACryptoServiceProvider(_privateKeyXml);

			// Sign the XML document. 
			SignedXml signedXml = new SignedXml(doc);
			signedXml.SigningKey = key;
			signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;

			//Add reference to "" which represents this document
			//also add specific transforms for use with enveloped signatures
			Reference reference = new Reference(String.Empty);
			reference.Uri = "";
			// An empty URI references the whole containing document, and the enveloped transform
			// drops the Signature element from the digest, so the signature can sit inside the
			// document it covers.
			reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
			signedXml.AddReference(reference);

			//Compute the signature 
			signedXml.ComputeSignature();

			// Append the element to the XML document.
			XmlElement signature = signedXml.GetXml();
			doc.DocumentElement.AppendChild(signature);
		}

		/// <summary>
		/// Reads an already-written license file, signs its whole content with the RSA key from
		/// _privateKeyXml and writes the signed document back to the same path.
		/// </summary>
		private void SignLicenseFile(string filename)
		{						
			// Load the file we make sure no white-spaces are preserved
			XmlDocument doc = new XmlDocument();
			// Whitespace is dropped on load, so the digest is computed over the document without
			// insignificant whitespace nodes.
			doc.PreserveWhitespace = false;
			doc.Load(filename);

			// Create the RSA signing key from the private key
			RSACryptoServiceProvider key = RSACryptoHelper.CreateRSACryptoServiceProvider(_privateKeyXml);

			// Sign the XML document. 
			SignedXml signedXml = new SignedXml(doc);
			signedXml.SigningKey = key;
			signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigCanonicalizationUrl;

			//Add reference to "" which represents this document
			//also add specific transforms for use with enveloped signatures
			Reference reference = new Reference(String.Empty);
			reference.Uri = "";
			reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
			signedXml.AddReference(reference);

			//Compute the signature 
			signedXml.ComputeSignature();

			// Append the element to the XML document.
			XmlElement signature1 = signedXml.GetXml();
			doc.DocumentElement.AppendChild(signature1);

			// Write the signed XML document to new file.
			System.IO.Stream stream =  new FileStream(filename, FileMode.Create);
			XmlTextWriter xw = new XmlTextWriter(stream, System.Text.Encoding.UTF8);
			xw.Formatting = Formatting.Indented;
			doc.WriteTo(xw);
			xw.Flush();			
			xw.Close();
			stream.Close();
		}      

		/// <summary>
		/// Returns the full text of a manifest resource in this control's assembly; the name must
		/// match exactly, since a missing resource gives a null stream and the StreamReader
		/// constructor then throws ArgumentNullException.
		/// </summary>
		private string ReadResource(string s)
		{
			// helper function to read an embedded resource text and return its contents
			Stream stream = this.GetType().Assembly.GetManifestResourceStream(s);
			StreamReader sr = new StreamReader(stream);
			String sTxt = sr.ReadToEnd();
			sr.Close();
			stream.Close();
			return sTxt;
		}
		
		/// <summary>
		/// Creates or opens an RSA key in the named container of the machine key store and writes
		/// two XML exports of it to files in the current working directory.
		/// </summary>
		private static void CreateRsaKeys()
		{      			
			CspParameters keyParams = new CspParameters();
			keyParams.Flags = CspProviderFlags.UseMachineKeyStore;
			keyParams.KeyContainerName = "NEXTGENGSI";
			keyParams.KeyNumber = 2;
			RSACryptoServiceProvider RSAkey = new RSACryptoServiceProvider(keyParams);
			string publicKey = RSAkey.ToXmlString(true);
			string privateKey = RSAkey.ToXmlString(false);

			XmlDocument xDoc = new XmlDocument();
			xDoc.LoadXml(publicKey);
			XmlTextWriter xw = new XmlTextWriter("privateKey.xml",System.Text.Encoding.UTF8);
			xDoc.WriteTo(xw);
			xw.Flush();
			
			xDoc.RemoveAll();
			xDoc.LoadXml(privateKey);
			xw = new XmlTextWriter("pubKey.xml",System.Text.Encoding.UTF8);
			xDoc.WriteTo(xw);
			xw.Flush();			
		}    

		/// <summary>
		/// Applies the chosen group as a RowFilter on both views; the placeholder text Select
		/// leaves the current filter unchanged.
		/// </summary>
		private void DilterGroup()
		{

			if(brFilterGroupName.Text == "Select")
			{
				return;
			}

			// Single quotes are doubled because the filter expression wraps the value in quotes: a
			// group named A'B becomes FilterGroup = 'A''B'.
			string groupName = brFilterGroupName.Text.Replace("'", "''");
			_dvFilter.RowFilter = "FilterGroup = '" + groupName + "'";
			_dv.RowFilter = "FilterGroup = '" + groupName + "'";
		}

		// helper function to reset customer details
		private void InitCustomerInfo()
		{
			// clear existing customer details
			myLicenseData.CustomerInfo.Clear();

			// new details
			myLicenseData.CustomerInfo.AddCustomerInfoRow(
				"Sample Developer", 
				"support@vendor.example", 
				DateTime.Now, 
				DateTime.Now, 				
				LicenseCategory.Gold.ToString(),
				_fingerprintContents);
		}

		/// <summary>
		/// Runs the key check, asks for a path, writes the dataset with its schema and then signs
		/// that same file, so the signature covers exactly what WriteXml produced. Only
		/// ApplicationException is reported here; other exceptions reach the caller.
		/// </summary>
		private void SaveLicense()
		{
			try
			{
				Create();
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.Filter = "License files (*.xml)|*.xml|All files (*.*)|*.*";
				dialog.RestoreDirectory = true;
				dialog.FileName = _strDefaultLicenseFileName;
				if (dialog.ShowDialog() == DialogResult.OK)
				{
					myLicenseData.WriteXml(dialog.FileName, XmlWriteMode.WriteSchema);
					SignLicenseFile(dialog.FileName);					
				}
			}
			catch(ApplicationException ex)
			{
				MessageBoxOptions ops = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
					MessageBoxOptions.RtlReading : 0;
				MessageBox.Show(ex.Message, 
					ApplicationInformation.ApplicationName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1,
					ops);
			}
		}

		/// <summary>
		/// Replaces the dataset contents with the chosen file's data; Clear runs before
		/// DeserializeAuthInfo so rows from the previous license do not mix with the new ones. Only
		/// XmlException is caught and reported.
		/// </summary>
		private void OpenLicense()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = "License files (*.xml)|*.xml|All files (*.*)|*.*";
			dialog.RestoreDirectory = true;
			dialog.FileName = _strDefaultLicenseFileName;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				try
				{					
					IxtadorLicenseProvider lp = new IxtadorLicenseProvider();
					lp.PrivateKeyXml = _privateKeyXml;
					myLicenseData.Clear();
					IxtadorLicenseProvider.DeserializeAuthInfo(myLicenseData, dialog.FileName);
					
					// invalidate the binding between dataset and datagrid
					CurrencyManager cm = (CurrencyManager)this.BindingContext[myLicenseData, "AuthorizationInfo"];
					// Refresh makes bound controls re-read the list after its rows were replaced
					// underneath them.
					cm.Refresh();

					// Adds filter groups found in the opened file to the dropdown.
					InitAuthorizationOptions();
				}
				catch(System.Xml.XmlException)
				{	    
					MessageBoxOptions ops = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
						MessageBoxOptions.RtlReading : 0;
					MessageBox.Show("Unable to open the license file. The file content is not valid.", 
						ApplicationInformation.ApplicationName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1,
						ops);
				}
			}
		}

		/// <summary>
		/// Wired to the btBuild button's Click in InitializeComponent.
		/// </summary>
		private void OpenClick(object sender, System.EventArgs e)
		{
			OpenLicense();
		}

		/// <summary>
		/// Wired to the brCancel button's Click in InitializeComponent.
		/// </summary>
		private void SaveClick(object sender, System.EventArgs e)
		{
			SaveLicense();
		}

		// puts the machine fingerprint into the selected authorization's key
		private void btRetrieve_Click(object sender, System.EventArgs e)
		{
			// The fingerprint is computed before the selection is checked, then stored as the
			// current row's _Key; with no current row the user is told to add an authorization.
			string fingerprint = IxtadorLicenseProvider.GetFingerprint(_fingerprintContents);
			CurrencyManager cmLicenseInfo = (CurrencyManager)
				this.BindingContext[myLicenseData, "AuthorizationInfo"];
			if(cmLicenseInfo.Position >= 0)
			{
				DataRowView rowView = cmLicenseInfo.Current as DataRowView;
				if(rowView != null)
				{
					rowView.BeginEdit();
					rowView["_Key"] = fingerprint;
					rowView.EndEdit();
				}
				return;
			}

			MessageBoxOptions ops = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
				MessageBoxOptions.RtlReading : 0;
			MessageBox.Show("No license authorization selected. Please add authorization",
				ApplicationInformation.ApplicationName,
				MessageBoxButtons.OK,
				MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button1,
				ops);
		}

		/// <summary>
		/// Replaces all customer details with one default row via InitCustomerInfo.
		/// </summary>
		private void btCreate_Click(object sender, System.EventArgs e)
		{
			InitCustomerInfo();
		}

		// lets the user add a new authorization key
		private void brAdd_Click(object sender, System.EventArgs e)
		{
			// The dialog gets every known filter group and starts on the one currently shown, so a
			// new key lands in that group unless the user picks another.
			FrmAdd dlgAdd = new FrmAdd();
			foreach (string group in brFilterGroupName.Items)
			{
				dlgAdd.AddFilterGroup(group);
			}
			dlgAdd.FilterGroup = brFilterGroupName.Text;

			if (dlgAdd.ShowDialog() == DialogResult.OK)
			{
				IxtadorLicenseProvider provider = new IxtadorLicenseProvider();
				LicenseCategory category =
					(LicenseCategory) Enum.Parse(typeof (LicenseCategory), btrCategory.Text);
				IxtadorLicense license = new IxtadorLicense(provider, myLicenseData, category);
				// Keys are unique: an existing key is not added again and the user is only
				// informed.
				if (!license.LicenseKeyExist(dlgAdd.GetKey))
				{
					license.AddLicenseKey(dlgAdd.GetKey, dlgAdd.GetDescription, dlgAdd.FilterGroup);
				}
				else
				{
					dlgAdd.DialogResult = DialogResult.None;
					MessageBoxOptions ops = CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ?
						MessageBoxOptions.RtlReading : 0;
					MessageBox.Show("The authorization key already exists.",
						ApplicationInformation.ApplicationName,
						MessageBoxButtons.OK,
						MessageBoxIcon.Information,
						MessageBoxDefaultButton.Button1,
						ops);
				}
				license.Dispose();
				dlgAdd.Dispose();
				// Refreshes the group dropdown so a newly entered filter group appears.
				InitAuthorizationOptions();
			}
		}

		//--------------------------------------------------------------------------------
		
		private void InitAuthorizations(IList<AuthorizationInfo> authorizationInfoList)
		{
			// Clear empties every table of the dataset, customer data included, before the
			// supplied list is loaded.
			myLicenseData.Clear();

			for (int i = 0;  i < authorizationInfoList.Count; ++i) 
			{				
				AuthorizationInfo info = authorizationInfoList[i];
				AddAuthorization(info.Key, 
								 info.Description, 
								 info.Silver,
								 info.Gold,
								 info.Platinum,
								 info.LicensingItem,
								 info.FilterGroup);
			}

			InitAuthorizationOptions();
			// Fresh views replace the old ones, so any group filter chosen earlier no longer
			// applies and the grid shows all rows.
			_dv = new DataView(myLicenseData.AuthorizationInfo);
			_dvFilter = new DataView(myLicenseData.AuthorizationInfo);
			dgAuthorizations.DataMember = String.Empty;
			dgAuthorizations.DataSource = _dv;
		}

		private void AddAuthorization(string Key, 
									  string Description, 
									  bool Silver,
									  bool Gold,
									  bool Platinum,
									  bool LicensingItem,
									  string FilterGroupName)
		{
			// new details
			myLicenseData.AuthorizationInfo.AddAuthorizationInfoRow(
				Key, 
				Description, 
				Silver,
				Gold,
				Platinum,
				LicensingItem,
				FilterGroupName);
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Public entry point that replaces all authorizations with the given list through
		/// InitAuthorizations.
		/// </summary>
		public void AddAuthorizationInfo(IList<AuthorizationInfo> authorizationInfoList)
		{
			InitAuthorizations(authorizationInfoList);
		}

		private void InitAuthorizationOptions()
		{
			foreach (DataSetAuthorizationInfo.AuthorizationInfoRow row in myLicenseData.AuthorizationInfo.Rows)
			{
				// Adds each group name only once; names already listed stay even if no row uses
				// them any more.
				if (brFilterGroupName.Items.IndexOf(row.FilterGroup) < 0)
				    brFilterGroupName.Items.Add(row.FilterGroup);
			}
		}

		/// <summary>
		/// Lets code outside the control run the same save flow as the brCancel button.
		/// </summary>
		public void SaveLicenseFile()
		{
			SaveLicense();
		}

		/// <summary>
		/// Lets code outside the control run the same open flow as the btBuild button.
		/// </summary>
		public void OpenLicenseFile()
		{
			OpenLicense();
		}

		//--------------------------------------------------------------------------------

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseGenerator));
            this.dgAuthorizations = new System.Windows.Forms.DataGrid();
            this.grCustomers = new System.Windows.Forms.DataGridTableStyle();
            this.cAuthorizationDescription = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cKey = new System.Windows.Forms.DataGridTextBoxColumn();
            this.cSilver = new System.Windows.Forms.DataGridBoolColumn();
            this.cGold = new System.Windows.Forms.DataGridBoolColumn();
            this.cPlatinum = new System.Windows.Forms.DataGridBoolColumn();
            this.btBuild = new System.Windows.Forms.Button();
            this.brCancel = new System.Windows.Forms.Button();
            this.grX = new System.Windows.Forms.Panel();
            this.btrelease = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.brCreate = new System.Windows.Forms.Button();
            this.btrCategory = new System.Windows.Forms.ComboBox();
            this.brHome = new System.Windows.Forms.Label();
            this.brEnd = new System.Windows.Forms.DateTimePicker();
            this.brStart = new System.Windows.Forms.DateTimePicker();
            this.brCompanyName = new System.Windows.Forms.TextBox();
            this.brYears = new System.Windows.Forms.Label();
            this.brName = new System.Windows.Forms.TextBox();
            this.brCompany = new System.Windows.Forms.Label();
            this.brEmail = new System.Windows.Forms.Label();
            this.brWork = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.brTop = new System.Windows.Forms.Panel();
            this.brAdd = new System.Windows.Forms.Button();
            this.brControls = new System.Windows.Forms.GroupBox();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.bTabControl1 = new System.Windows.Forms.TabControl();
            this.bTabPage1 = new System.Windows.Forms.TabPage();
            this.bAuthorizationFilterControl = new System.Windows.Forms.Panel();
            this.brFilterGroupName = new System.Windows.Forms.ComboBox();
            this.brFilterGroup = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgAuthorizations)).BeginInit();
            this.grX.SuspendLayout();
            this.brTop.SuspendLayout();
            this.bTabControl1.SuspendLayout();
            this.bTabPage1.SuspendLayout();
            this.bAuthorizationFilterControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgAuthorizations
            // 
            resources.ApplyResources(this.dgAuthorizations, "dgAuthorizations");
            this.dgAuthorizations.DataMember = "";
            this.dgAuthorizations.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgAuthorizations.Name = "dgAuthorizations";
            this.dgAuthorizations.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.grCustomers});
            // 
            // grCustomers
            // 
            this.grCustomers.DataGrid = this.dgAuthorizations;
            this.grCustomers.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.cAuthorizationDescription,
            this.cKey,
            this.cSilver,
            this.cGold,
            this.cPlatinum});
            this.grCustomers.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grCustomers.MappingName = "";
            // 
            // cAuthorizationDescription
            // 
            this.cAuthorizationDescription.Format = "";
            this.cAuthorizationDescription.FormatInfo = null;
            resources.ApplyResources(this.cAuthorizationDescription, "cAuthorizationDescription");
            this.cAuthorizationDescription.ReadOnly = true;
            // 
            // cKey
            // 
            this.cKey.Format = "";
            this.cKey.FormatInfo = null;
            resources.ApplyResources(this.cKey, "cKey");
            // 
            // cSilver
            // 
            resources.ApplyResources(this.cSilver, "cSilver");
            this.cSilver.AllowNull = false;
            // 
            // cGold
            // 
            resources.ApplyResources(this.cGold, "cGold");
            this.cGold.AllowNull = false;
            // 
            // cPlatinum
            // 
            resources.ApplyResources(this.cPlatinum, "cPlatinum");
            this.cPlatinum.AllowNull = false;
            // 
            // btBuild
            // 
            resources.ApplyResources(this.btBuild, "btBuild");
            this.btBuild.Name = "btBuild";
            this.btBuild.Click += new System.EventHandler(this.OpenClick);
            // 
            // brCancel
            // 
            resources.ApplyResources(this.brCancel, "brCancel");
            this.brCancel.Name = "brCancel";
            this.brCancel.Click += new System.EventHandler(this.SaveClick);
            // 
            // grX
            // 
            this.grX.Controls.Add(this.btrelease);
            this.grX.Controls.Add(this.label15);
            this.grX.Controls.Add(this.brCreate);
            this.grX.Controls.Add(this.btrCategory);
            this.grX.Controls.Add(this.brHome);
            this.grX.Controls.Add(this.brEnd);
            this.grX.Controls.Add(this.brStart);
            this.grX.Controls.Add(this.brCompanyName);
            this.grX.Controls.Add(this.brYears);
            this.grX.Controls.Add(this.brName);
            this.grX.Controls.Add(this.brCompany);
            this.grX.Controls.Add(this.brEmail);
            this.grX.Controls.Add(this.brWork);
            this.grX.Controls.Add(this.label16);
            resources.ApplyResources(this.grX, "grX");
            this.grX.Name = "grX";
            // 
            // btrelease
            // 
            resources.ApplyResources(this.btrelease, "btrelease");
            this.btrelease.Name = "btrelease";
            this.btrelease.Click += new System.EventHandler(this.btRetrieve_Click);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // brCreate
            // 
            resources.ApplyResources(this.brCreate, "brCreate");
            this.brCreate.Name = "brCreate";
            this.brCreate.Click += new System.EventHandler(this.btCreate_Click);
            // 
            // btrCategory
            // 
            this.btrCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.btrCategory, "btrCategory");
            this.btrCategory.Items.AddRange(new object[] {
            resources.GetString("btrCategory.Items"),
            resources.GetString("btrCategory.Items1"),
            resources.GetString("btrCategory.Items2")});
            this.btrCategory.Name = "btrCategory";
            // 
            // brHome
            // 
            resources.ApplyResources(this.brHome, "brHome");
            this.brHome.Name = "brHome";
            // 
            // brEnd
            // 
            resources.ApplyResources(this.brEnd, "brEnd");
            this.brEnd.Name = "brEnd";
            // 
            // brStart
            // 
            resources.ApplyResources(this.brStart, "brStart");
            this.brStart.Name = "brStart";
            // 
            // brCompanyName
            // 
            resources.ApplyResources(this.brCompanyName, "brCompanyName");
            this.brCompanyName.Name = "brCompanyName";
            // 
            // brYears
            // 
            resources.ApplyResources(this.brYears, "brYears");
            this.brYears.Name = "brYears";
            // 
            // brName
            // 
            resources.ApplyResources(this.brName, "brName");
            this.brName.Name = "brName";
            // 
            // brCompany
            // 
            resources.ApplyResources(this.brCompany, "brCompany");
            this.brCompany.Name = "brCompany";
            // 
            // brEmail
            // 
            resources.ApplyResources(this.brEmail, "brEmail");
            this.brEmail.Name = "brEmail";
            // 
            // brWork
            // 
            resources.ApplyResources(this.brWork, "brWork");
            this.brWork.Name = "brWork";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // brTop
            // 
            this.brTop.Controls.Add(this.brAdd);
            this.brTop.Controls.Add(this.brControls);
            this.brTop.Controls.Add(this.brCancel);
            this.brTop.Controls.Add(this.btBuild);
            resources.ApplyResources(this.brTop, "brTop");
            this.brTop.Name = "brTop";
            // 
            // brAdd
            // 
            resources.ApplyResources(this.brAdd, "brAdd");
            this.brAdd.Name = "brAdd";
            this.brAdd.Click += new System.EventHandler(this.brAdd_Click);
            // 
            // brControls
            // 
            resources.ApplyResources(this.brControls, "brControls");
            this.brControls.Name = "brControls";
            this.brControls.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.splitter2, "splitter2");
            this.splitter2.Name = "splitter2";
            this.splitter2.TabStop = false;
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // bTabControl1
            // 
            this.bTabControl1.Controls.Add(this.bTabPage1);
            resources.ApplyResources(this.bTabControl1, "bTabControl1");
            this.bTabControl1.Name = "bTabControl1";
            this.bTabControl1.SelectedIndex = 0;
            // 
            // bTabPage1
            // 
            this.bTabPage1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.bTabPage1.Controls.Add(this.dgAuthorizations);
            resources.ApplyResources(this.bTabPage1, "bTabPage1");
            this.bTabPage1.Name = "bTabPage1";
            this.bTabPage1.UseVisualStyleBackColor = true;
            // 
            // bAuthorizationFilterControl
            // 
            this.bAuthorizationFilterControl.Controls.Add(this.brFilterGroupName);
            this.bAuthorizationFilterControl.Controls.Add(this.brFilterGroup);
            resources.ApplyResources(this.bAuthorizationFilterControl, "bAuthorizationFilterControl");
            this.bAuthorizationFilterControl.Name = "bAuthorizationFilterControl";
            // 
            // brFilterGroupName
            // 
            this.brFilterGroupName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.brFilterGroupName, "brFilterGroupName");
            this.brFilterGroupName.Name = "brFilterGroupName";
            // 
            // brFilterGroup
            // 
            resources.ApplyResources(this.brFilterGroup, "brFilterGroup");
            this.brFilterGroup.Name = "brFilterGroup";
            // 
            // LicenseGenerator
            // 
            this.Controls.Add(this.bTabControl1);
            this.Controls.Add(this.bAuthorizationFilterControl);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.brTop);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.grX);
            this.Name = "LicenseGenerator";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.dgAuthorizations)).EndInit();
            this.grX.ResumeLayout(false);
            this.grX.PerformLayout();
            this.brTop.ResumeLayout(false);
            this.bTabControl1.ResumeLayout(false);
            this.bTabPage1.ResumeLayout(false);
            this.bAuthorizationFilterControl.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion				
	}
}
