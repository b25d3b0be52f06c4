/*
 * Supplies customer rows and customer-number checks to a drop-down grid combo box. Reading
 * GridDataSource the first time runs Command through EntityService and keeps the DataTable named
 * ReturnTableName. Requery fetches it again and raises DataSourceRequeried. Validate unformats the
 * combo's saved value and passes it, with four data file numbers, to the quick add customer
 * interop. It cancels the event on failure, otherwise writes the formatted value back and
 * requeries when a customer was added. Format and Validate share one lazily created
 * FormattingService.
 */
using System;
using Sage.Business.AOF;
using Sage.Business.CRE;
using Sage.Data.CRE;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using Sage.Windows.Forms.CRE.Controls;
using Sage.Windows.Forms.SyncfusionExtensions;

namespace Sage.Windows.Forms.CRE.AccountsReceivable
{
	/// <summary>
	/// Summary description for CustomerComboDropGridDataProvider.
	/// </summary>
	public partial class CustomerComboDropGridDataProvider : System.ComponentModel.Component, IListDataProvider
	{
		#region Data Source fields
		/// <summary>
		/// Stays null until GridDataSource is first read or Requery runs, and GetData replaces it
		/// as a whole.
		/// </summary>
		private DataTable _table;
		private string _sourceTableName = "";
		private StringCollection _columnHeadings;
		private StringCollection _hiddenColumns;

		/// <summary>
		/// Command and ReturnTableName must be set before GridDataSource is read, because GetData
		/// passes both to the entity service.
		/// </summary>
		private string _Command = "";
		private string _returnTableName = "";

		FormattingService _formatter;

		/// <summary>
		/// Backs both the settable ValueMember and the read-only DefaultValueMember.
		/// </summary>
		private string _defaultValueMember = "";
		#endregion

		#region MDI Interop
		//Object factory interface for retrieving MDI objects
		Interop.tsObjectFactory.IObjectFactory _IFactory;

		//MDI data connection interface
		Interop.tsDataConnection.IConnectionActivate	_IActivation;

		//Presentation layer interface for Quick Add Customer feature
		Interop.ARPresentationLayer.ICQuickAddCustomer _IQuickAddCustomer;
		#endregion

		/// <summary>
		/// These file numbers are zero until _OpenDataFiles assigns them, and Validate casts each
		/// one to uint for the interop call.
		/// </summary>
		Sage.Data.CRE.FileOpenerUtility _fileOpener;
		short _ARMFileNum;
		short _ARSFileNum;
		short _GLMFileNum;
		short _TXMFileNum;

		private System.ComponentModel.Container components;


		/// <summary>
		/// Both constructors create the two string collections before InitializeComponent and
		/// PrepareARInterop, so designer-serialized headings have somewhere to go.
		/// </summary>
		public CustomerComboDropGridDataProvider(System.ComponentModel.IContainer container)
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			container.Add(this);
			_columnHeadings = new StringCollection();
			_hiddenColumns = new StringCollection();
			InitializeComponent();

			PrepareARInterop();
		}

		/// <summary>
		/// Returns true only when the customer master file got a nonzero number, so a failure to
		/// open any of the other three files is not reported.
		/// </summary>
		private bool _OpenDataFiles()
		{
			_fileOpener = new Sage.Data.CRE.FileOpenerUtility();

			_ARMFileNum = _fileOpener.OpenDataFile("master", "arm");
			_ARSFileNum = _fileOpener.OpenDataFile("standard", "ars");
			_GLMFileNum = _fileOpener.OpenDataFile("master", "glm");
			_TXMFileNum = _fileOpener.OpenDataFile("master", "txm");

			return _ARMFileNum != 0;
		}

		/// <summary>
		/// Closes all four numbers whether or not each one was opened.
		/// </summary>
		private void _CloseDataFiles()
		{
			_fileOpener.CloseDataFile(_ARMFileNum);
			_fileOpener.CloseDataFile(_ARSFileNum);
			_fileOpener.CloseDataFile(_GLMFileNum);
			_fileOpener.CloseDataFile(_TXMFileNum);
		}

		public CustomerComboDropGridDataProvider()
		{
			_columnHeadings = new StringCollection();
			_hiddenColumns = new StringCollection();
			InitializeComponent();

			PrepareARInterop();
		}

		#region Data Provider implementation

		[Browsable(false)]
		public System.Data.DataTable GridDataSource
		{
			// The first read runs the query and later reads return the cached table. If the result
			// has no table under ReturnTableName, the Hashtable lookup gives null, _table stays
			// null, and the next read queries again.
			get
			{
				if (_table == null)
					GetData();

				return _table;
			}
		}

		[Category("Grid Data")]
		[Description("Column headings to match up to the columns of the data source.  Alternatively, specify a source table name to retrieve the column headings from metadata.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design",
			typeof(System.Drawing.Design.UITypeEditor))]
		public StringCollection ColumnHeadings
		{
			get
			{
				return _columnHeadings;
			}
		}

		[Category("Grid Data")]
		[Description("Specify any columns in the data source that should be suppressed from the drop grid")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Editor("System.Windows.Forms.Design.StringCollectionEditor, System.Design",
			typeof(System.Drawing.Design.UITypeEditor))]
		public StringCollection HiddenColumns
		{
			get
			{
				return _hiddenColumns;
			}
		}

		[Browsable(false)]
		public string MetaDataTableName
		{
			get
			{
				// Returns the same field that SourceTableName sets.
				return this._sourceTableName;
			}
		}

		[Browsable(false)]
		public string DefaultValueMember 
		{
			get
			{
				return _defaultValueMember;
			}
		}

		public string DefaultDisplayMember
		{
			get
			{
				// Always empty, so callers get no display column from this provider.
				return "";
			}
		}

		public void Validate(object sender, CancelEventArgs e)
		{
			// Skips all interop work when an earlier handler already cancelled the event.
			if(!e.Cancel)
			{
				//Activate the MDI context
				this._IActivation.Activate();
					
				// The sender must be a ComboBoxExt1, otherwise the cast throws
				// InvalidCastException.
				ComboBoxExt1 cbo = (ComboBoxExt1)sender;
				//Retrieve the unformatted text string from the combo box
				string unformattedText = this.Formatter.UnformatText("ARM_MASTER_CUSTOMER", "CUST",cbo.SavedValue);

				this._IQuickAddCustomer.DoValidation(unformattedText, (uint)this._ARMFileNum, (uint)this._ARSFileNum,
					(uint)this._GLMFileNum, (uint)this._TXMFileNum);
				// A failed check cancels the validating event and leaves the combo's saved value
				// untouched.
				if(!this._IQuickAddCustomer.CustomerValidationSuccessful)
				{
					e.Cancel = true;
				}
				else
				{
					//Set the text of the combo box to reflect
					//the unformatted data in the presentation layer.
					cbo.SavedValue = this.Formatter.FormatText("ARM_MASTER_CUSTOMER","CUST",unformattedText);

					//If the optional quick add customer window opened and the 
					//user successfully added this customer, requery the data 
					//source to ensure that the newly added customer will appear
					//in the dropdown list, etc.
					if(this._IQuickAddCustomer.CustomerWasAddedSuccessfully)
					{
						// Requery rebuilds _table and raises DataSourceRequeried so bound grids
						// can pick up the new row.
						this.Requery();
					}
				}

				//Deactivate the MDI context
				_IActivation.Deactivate();
			}
		}
		/// <summary>
		/// Raised only by Requery, after the new table is in place.
		/// </summary>
		public event EventHandler DataSourceRequeried;

		public int GetDefaultColumnWidth(string strColumn)
		{
			int nWidth = 0;
			// Only CUST and CNAME have widths; any other column name gives 0. For example, CNAME
			// opens at 35 and can grow to 50, while CUST is fixed at 10.
			switch (strColumn)
			{
				case "CUST":
					nWidth = 10;
					break;
				case "CNAME":
					nWidth = 35;
					break;
			}
			return nWidth;
		}

		public int GetMaxColumnWidth(string strColumn)
		{
			int nWidth = 0;
			switch (strColumn)
			{
				case "CUST":
					nWidth = 10;
					break;
				case "CNAME":
					nWidth = 50;
					break;
			}
			return nWidth;
		}

		public string Format(string text)
		{
			string returnText = text;
			// Formatting happens only when both ValueMember and SourceTableName are non-empty;
			// otherwise the text comes back unchanged.
			if((DefaultValueMember != null && DefaultValueMember != string.Empty)
				&& (SourceTableName != null && SourceTableName != string.Empty))
			{
				// Unformatting then reformatting normalises whatever the user typed into the
				// table's stored display form for the value column.
				returnText = Formatter.FormatText(SourceTableName,DefaultValueMember,Formatter.UnformatText(SourceTableName,DefaultValueMember,text));
			}
			return returnText;
		}

		public bool FindExact(string text, out string value)
		{
			// Always reports no match, with a null value; GetRow and GetComparer likewise always
			// return null.
			value=null;
			return false;
		}

		public DataRow GetRow(object value)
		{
			return null;
		}

		public IComparer GetComparer(string strColumnName)
		{			
			return null;
		}

		#endregion

		#region Entity Service properties
		[Category ("Grid Data")]
		[Description ("command to issue to the entity service to retrieve data")]
		public string Command
		{
			get {return _Command;}
			set {_Command = value;}
		}

		[Category ("Grid Data")]
		[Description ("The name of the DataTable returned by the entity service")]
		public string ReturnTableName
		{
			get {return _returnTableName;}
			set {_returnTableName = value;}
		}
		#endregion

		#region Source database properties
		[Category ("Grid Data")]
		[Description ("The name of the source database table used for column description lookups.  Use this or the ColumnHeadings property, but not both.")]
		public string SourceTableName
		{
			get { return _sourceTableName; }
			set { _sourceTableName = value; }
		}

		[Category ("Grid Data")]
		[Description ("The default ValueMember for this data provider")]
		public string ValueMember
		{
			get {return _defaultValueMember;}
			set {_defaultValueMember = value;}
		}
		#endregion

		private FormattingService Formatter 
		{
			get
			{
				if(_formatter == null)
				{
					// Created on first use and reused after that by Format and Validate.
					_formatter = new FormattingService();
				}
				return _formatter;
			}
		}

		private void GetData()
		{
			// Each call opens a new EntityService on the current accounting connection.
			EntityService service = new EntityService(CurrentConnectionInfo.GetAccountingInfo());
			Hashtable tables = service.ExecuteAndReturn(this.Command, 
				new string[] {this.ReturnTableName});
			_table = (DataTable)tables[this.ReturnTableName];
		}

		public void Requery()
		{
			GetData();
			if (DataSourceRequeried != null) 
			{
				DataSourceRequeried(this, EventArgs.Empty);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Closes the four data files before disposing the designer container, and only on an
			// explicit Dispose, not from a finalizer.
			if( disposing )
			{
				_CloseDataFiles();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		// <summary> 
		// Required method for Designer support - do not modify 
		// the contents of this method with the code editor.
		// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
