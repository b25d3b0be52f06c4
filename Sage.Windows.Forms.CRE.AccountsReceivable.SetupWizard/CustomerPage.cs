/*
 * Shows every accounts receivable customer record in an editable data-bound grid and sends the
 * edited records back through a service proxy when the page is left. On its first display outside
 * preview mode, the page first asks the service whether taxes are in use and drops the tax-group
 * column if not. It then loads the customer DataSet once, binds its ARCustomers table to the grid,
 * and activates the control-initialization agent, the grid agent organizer and the formatting
 * agent in that order, all through the shared working set. The loaded DataSet is kept in a field
 * and also stored in the working set under "ARData", which is the name the formatting agent is set
 * to read. On deactivation, the same DataSet is sent back behind a wait dialog and the page is
 * hidden; in preview mode only the control-initialization agent runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Sage.Business.CRE;
using Sage.Business.CRE.AccountsReceivable;
using Sage.Business.CRE.SetupCentral;
using Sage.Business.Shared;

using Sage.Data.AOF;
using Sage.Data.CRE;

using Sage.Windows.Forms;
using Sage.Windows.Forms.AOF;
using Sage.Windows.Forms.AOF.Design;
using Sage.Windows.Forms.AOF.STO;
using Sage.Windows.Forms.CRE.AccountsReceivable;
using Sage.Windows.Forms.CRE.Controls;
using Sage.Windows.Forms.CRE.SetupCentral;

using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CRE.AccountsReceivable.SetupWizard
{
	/// <summary>
	/// The constructor creates both combo-box providers through their lazy properties, but no
	/// customer data is loaded until OnOneTimePreActivate takes the data path.
	/// </summary>
	public class CustomerPage : Sage.Windows.Forms.UIElementsBase
	{
		/// <summary>
		/// Customer DataSet returned by the service. It stays null until GetARData succeeds, and
		/// while it is null both ConnectGridToDataSource and UpdateARData do nothing. The grid
		/// edits this same instance, and deactivation sends it back.
		/// </summary>
		private System.Data.DataSet _arData;
		/// <summary>
		/// Created on first read of GLFullPrefixProvider and reused for every GL prefix cell after
		/// that.
		/// </summary>
		private Sage.Windows.Forms.CRE.Controls.IListDataProvider _glFullPrefixProvider;
		/// <summary>
		/// Created on first read of TXGroupProvider and reused for every tax group cell after that.
		/// </summary>
		private Sage.Windows.Forms.CRE.Controls.IListDataProvider _txTaxGroupProvider;
		
		#region Constructors

		/// <summary>
		/// Registers custom cell models under the names that the column styles use as CellType
		/// ("GLFullPrefix", "DefaultTaxGroup", "NumericEdit"), so those columns get these editors.
		/// </summary>
		public CustomerPage(object oWorkingSet):base(oWorkingSet)
		{
			InitializeComponent();

			// Setup custom cell types
			CustomerGridDataBoundGrid.Model.Options.AllowDragSelectedCols = false;
			// Reading GLFullPrefixProvider here forces its creation, so the accounting connection
			// is looked up from the working set while the page is being constructed.
			CustomerGridDataBoundGrid.Model.CellModels.Add("GLFullPrefix", new Sage.Windows.Forms.CRE.Controls.ComboBoxExt1GridCellModel(CustomerGridDataBoundGrid.Model, 
				WorkingSetReference(), ControlInitializationAgent.InstanceName, GLFullPrefixProvider));
			CustomerGridDataBoundGrid.Model.CellModels.Add("DefaultTaxGroup", new Sage.Windows.Forms.CRE.Controls.ComboBoxExt1GridCellModel(CustomerGridDataBoundGrid.Model, 
				WorkingSetReference(), ControlInitializationAgent.InstanceName, TXGroupProvider));
			// Used by the retainage column, whose style asks for three decimal digits with no
			// symbol or group separator.
			CustomerGridDataBoundGrid.Model.CellModels.Add("NumericEdit", new Sage.Windows.Forms.AOF.NumericEditCellModel(CustomerGridDataBoundGrid.Model));

			// Add required columns to working set.  The required columns need to be added to the 
			//    working set before visible columns, so that required column controls come first in PreValidate
			WorkingSetReference().SetValue(GridAgentOrganizer.RequiredColumnsName, GridAgentOrganizer.RequiredColumns);
			// Make sure the comboboxes will drop down on a single click
			CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.Tag = new Sage.Windows.Forms.CRE.Controls.ComboBoxExt1CustomProperties(true);
			CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.Tag = new Sage.Windows.Forms.CRE.Controls.ComboBoxExt1CustomProperties(true);

		}

		#endregion Constructors

		#region Instance Fields/Columns

		/// <summary>
		/// Holds the ten grid agents in its activation pipeline. Because DelayActivation is true
		/// and its workingSet starts as null, nothing is activated until OnOneTimePreActivate
		/// assigns the working set and calls Activate.
		/// </summary>
		private Sage.Windows.Forms.AOF.Design.GridAgentOrganizer GridAgentOrganizer;

		private Sage.Windows.Forms.AOF.GridFacilitiesAgent GridFacilitiesAgent;

		private Syncfusion.Windows.Forms.Grid.GridDataBoundGrid CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CUST_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion GridColumnSaverAgent;

		private Sage.Windows.Forms.AOF.GridFillDownAgentSyncfusion GridFillDownAgent;

		private Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion GridFreezeColumnAgent;

		private Sage.Windows.Forms.AOF.GridShowHideColumnAgent GridShowHideColumnAgent;

		private Sage.Windows.Forms.AOF.GridRowCommandsAgentSyncfusion GridRowCommandsAgent;

		private Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion GridCutCopyPasteAgent;

		private Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion GridColumnIndicatorsAgentSyncfusion;

		private Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion GridValidationManagerAgentSyncfusion;

		private Sage.Windows.Forms.AOF.GridUndoAgent GridUndoAgent;

		/// <summary>
		/// Configured with the working-set names "ControlContainer" and "ControlExtender"; both
		/// activation paths store those values before calling Activate.
		/// </summary>
		private Sage.Windows.Forms.AOF.STO.ControlInitializationAgent ControlInitializationAgent;

		private Sage.Windows.Forms.AOF.AgentControlExtender AgentControlExtender;

		/// <summary>
		/// Set to read the DataSet "ARData" and the table "ARCustomers" from the working set, so it
		/// is activated only after GetARData has stored the DataSet.
		/// </summary>
		private Sage.Business.CRE.FormattingAgent FormattingAgent;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Syncfusion.Windows.Forms.Grid.GridBoundColumn CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid;

		private Sage.Windows.Forms.CRE.SetupCentral.CutCopyPasteInfoControl CutCopyPasteInfoControl;

		private System.Windows.Forms.Label lblGridDescription;

		private System.ComponentModel.IContainer components;

		#endregion Instance Fields/Columns

		#region Dispose

		/// <summary>
		/// Releases the components and agents used by this page.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed parts are released here: the components container, then the organizer,
			// the initialization agent, the formatting agent and the info control, each behind a
			// null check.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (GridAgentOrganizer != null)
				{
					GridAgentOrganizer.Dispose();
				}
				if (ControlInitializationAgent != null)
				{
					ControlInitializationAgent.Dispose();
				}
				if (FormattingAgent != null)
				{
					FormattingAgent.Dispose();
				}
				if (CutCopyPasteInfoControl != null)
				{
					CutCopyPasteInfoControl.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region AOF generated methods

		#region _InitializeControlText
		/// <summary>
		/// Initializes the text that the text service controls.
		/// </summary>
		private void _InitializeControlText()
		{
			// Get TextService
			if (WorkingSetReference() != null && WorkingSetReference().Contains("TextService"))
			{
				TextService objTextService = (Sage.Business.CRE.TextService)WorkingSetReference().GetValue("TextService");
				// When the working set has no TextService, or holds null for it, Description and
				// the label keep their designer values; the label has no designer text.
				if (objTextService != null)
				{
					this.Description = objTextService.GetText("//TextResources/CustomerPage/Description");
					lblGridDescription.Text = objTextService.GetText("//TextResources/CustomerPage/GridDescription");
				}
			}
		}
		#endregion _InitializeControlText

		#endregion AOF generated methods

		#region Methods

		#region InitializeComponent

		/// <summary>
		/// Required method for Designer support - do not modify the code contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Syncfusion.Windows.Forms.Grid.GridStyleInfo gridStyleInfo1 = new Syncfusion.Windows.Forms.Grid.GridStyleInfo();
			this.GridAgentOrganizer = new Sage.Windows.Forms.AOF.Design.GridAgentOrganizer(this.components);
			this.GridFacilitiesAgent = new Sage.Windows.Forms.AOF.GridFacilitiesAgent();
			this.GridColumnSaverAgent = new Sage.Windows.Forms.AOF.GridColumnSaverAgentSyncfusion();
			this.GridFillDownAgent = new Sage.Windows.Forms.AOF.GridFillDownAgentSyncfusion();
			this.GridFreezeColumnAgent = new Sage.Windows.Forms.AOF.GridFreezeColumnAgentSyncfusion();
			this.GridShowHideColumnAgent = new Sage.Windows.Forms.AOF.GridShowHideColumnAgent();
			this.GridRowCommandsAgent = new Sage.Windows.Forms.AOF.GridRowCommandsAgentSyncfusion();
			this.GridCutCopyPasteAgent = new Sage.Windows.Forms.AOF.GridCutCopyPasteAgentSyncfusion();
			this.GridColumnIndicatorsAgentSyncfusion = new Sage.Windows.Forms.AOF.GridColumnIndicatorsAgentSyncfusion();
			this.GridValidationManagerAgentSyncfusion = new Sage.Windows.Forms.AOF.GridValidationManagerAgentSyncfusion();
			this.GridUndoAgent = new Sage.Windows.Forms.AOF.GridUndoAgent();
			this.CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridDataBoundGrid();
			this.CUST_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid = new Syncfusion.Windows.Forms.Grid.GridBoundColumn();
			this.ControlInitializationAgent = new Sage.Windows.Forms.AOF.STO.ControlInitializationAgent();
			this.AgentControlExtender = new Sage.Windows.Forms.AOF.AgentControlExtender();
			this.CutCopyPasteInfoControl = new Sage.Windows.Forms.CRE.SetupCentral.CutCopyPasteInfoControl();
			this.lblGridDescription = new System.Windows.Forms.Label();
			this.FormattingAgent = new Sage.Business.CRE.FormattingAgent();
			((System.ComponentModel.ISupportInitialize)(this.GridAgentOrganizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CustomerGridDataBoundGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AgentControlExtender)).BeginInit();
			this.SuspendLayout();
			// 
			// GridAgentOrganizer
			// 
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridFacilitiesAgent);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridColumnSaverAgent);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridFillDownAgent);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridFreezeColumnAgent);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridShowHideColumnAgent);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridRowCommandsAgent);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridCutCopyPasteAgent);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridColumnIndicatorsAgentSyncfusion);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridValidationManagerAgentSyncfusion);
			this.GridAgentOrganizer.ActivationPipeline.Add(this.GridUndoAgent);
			this.GridAgentOrganizer.BucketName = "String";
			this.GridAgentOrganizer.ControlColumnsName = "ControlColumns";
			this.GridAgentOrganizer.DelayActivation = true;
			this.GridAgentOrganizer.Grid = this.CustomerGridDataBoundGrid;
			this.GridAgentOrganizer.GridName = "CustomerGridDataBoundGrid";
			this.GridAgentOrganizer.RequiredColumns.AddRange(new string[] {
            "CUST",
            "CNAME"});
			this.GridAgentOrganizer.RequiredColumnsName = "RequiredColumns";
			this.GridAgentOrganizer.SettingsCoordinatorName = "SettingsCoordinator";
			this.GridAgentOrganizer.workingSet = null;
			// 
			// GridFacilitiesAgent
			// 
			this.GridFacilitiesAgent.BufferColumn = "";
			this.GridFacilitiesAgent.ControlColumns = "ControlColumns";
			this.GridFacilitiesAgent.FillLastColumn = false;
			this.GridFacilitiesAgent.GridHelp = "GridHelp";
			this.GridFacilitiesAgent.InstanceName = "GridFacilitiesAgent";
			this.GridFacilitiesAgent.RequiredColumns = "RequiredColumns";
			this.GridFacilitiesAgent.RowHeaderWidth = 20;
			this.GridFacilitiesAgent.SelectAll = true;
			// 
			// GridColumnSaverAgent
			// 
			this.GridColumnSaverAgent.InstanceName = "GridColumnSaverAgent";
			this.GridColumnSaverAgent.SettingsCoordinator = "SettingsCoordinator";
			// 
			// GridFillDownAgent
			// 
			this.GridFillDownAgent.InstanceName = "GridFillDownAgent";
			// 
			// GridFreezeColumnAgent
			// 
			this.GridFreezeColumnAgent.InstanceName = "GridFreezeColumnAgent";
			// 
			// GridShowHideColumnAgent
			// 
			this.GridShowHideColumnAgent.ControlColumns = "ControlColumns";
			this.GridShowHideColumnAgent.InstanceName = "GridShowHideColumnAgent";
			this.GridShowHideColumnAgent.RequiredColumns = "RequiredColumns";
			// 
			// GridRowCommandsAgent
			// 
			this.GridRowCommandsAgent.InstanceName = "GridRowCommandsAgent";
			// 
			// GridCutCopyPasteAgent
			// 
			this.GridCutCopyPasteAgent.CopyOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.IfReadWrite;
			this.GridCutCopyPasteAgent.CopyOptions.Show = true;
			this.GridCutCopyPasteAgent.CutOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.IfReadWrite;
			this.GridCutCopyPasteAgent.CutOptions.Show = true;
			this.GridCutCopyPasteAgent.IncludeHiddenColumns = false;
			this.GridCutCopyPasteAgent.InstanceName = "GridCutCopyPasteAgent";
			this.GridCutCopyPasteAgent.PasteOptions.EnabledOption = Sage.Windows.Forms.AOF.ClipboardEnabledOptions.Never;
			this.GridCutCopyPasteAgent.PasteOptions.Show = true;
			this.GridCutCopyPasteAgent.PasteWarningRowCountThreshold = 10;
			// 
			// GridColumnIndicatorsAgentSyncfusion
			// 
			this.GridColumnIndicatorsAgentSyncfusion.ControlColumns = "ControlColumns";
			this.GridColumnIndicatorsAgentSyncfusion.DisplayHiddenColumnIndicator = true;
			this.GridColumnIndicatorsAgentSyncfusion.DisplayLockColumnIndicator = true;
			this.GridColumnIndicatorsAgentSyncfusion.DisplayTip = true;
			this.GridColumnIndicatorsAgentSyncfusion.HiddenIndicatorColor = System.Drawing.Color.DarkGreen;
			this.GridColumnIndicatorsAgentSyncfusion.InstanceName = "GridColumnIndicatorsAgentSyncfusion";
			this.GridColumnIndicatorsAgentSyncfusion.LockIndicatorColor = System.Drawing.Color.RoyalBlue;
			// 
			// GridValidationManagerAgentSyncfusion
			// 
			this.GridValidationManagerAgentSyncfusion.DataTableEventController = "DataTableEventController";
			this.GridValidationManagerAgentSyncfusion.InstanceName = "GridValidationManagerAgentSyncfusion";
			this.GridValidationManagerAgentSyncfusion.StickMessages = false;
			// 
			// GridUndoAgent
			// 
			this.GridUndoAgent.EnableRedo = true;
			this.GridUndoAgent.EnableUndo = true;
			this.GridUndoAgent.InstanceName = "GridUndoAgent";
			// 
			// CustomerGridDataBoundGrid
			// 
			this.CustomerGridDataBoundGrid.AllowDragSelectedCols = true;
			this.CustomerGridDataBoundGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.AgentControlExtender.SetColumnName(this.CustomerGridDataBoundGrid, null);
			this.CustomerGridDataBoundGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.CustomerGridDataBoundGrid.GridBoundColumns.AddRange(new Syncfusion.Windows.Forms.Grid.GridBoundColumn[] {
            this.CUST_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid,
            this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid});
			this.CustomerGridDataBoundGrid.Location = new System.Drawing.Point(0, 40);
			this.AgentControlExtender.SetMappingName(this.CustomerGridDataBoundGrid, null);
			this.CustomerGridDataBoundGrid.Name = "CustomerGridDataBoundGrid";
			this.CustomerGridDataBoundGrid.OptimizeInsertRemoveCells = true;
			this.CustomerGridDataBoundGrid.ShowCurrentCellBorderBehavior = Syncfusion.Windows.Forms.Grid.GridShowCurrentCellBorder.GrayWhenLostFocus;
			this.CustomerGridDataBoundGrid.Size = new System.Drawing.Size(500, 368);
			this.CustomerGridDataBoundGrid.SortBehavior = Syncfusion.Windows.Forms.Grid.GridSortBehavior.SortSingleColumn;
			this.AgentControlExtender.SetSourceTableName(this.CustomerGridDataBoundGrid, "ARM_MASTER_CUSTOMER");
			this.CustomerGridDataBoundGrid.TabIndex = 0;
			this.AgentControlExtender.SetTableName(this.CustomerGridDataBoundGrid, "ARCustomers");
			gridStyleInfo1.Font.Bold = false;
			gridStyleInfo1.Font.Italic = false;
			gridStyleInfo1.Font.Strikeout = false;
			gridStyleInfo1.Font.Underline = false;
			this.CustomerGridDataBoundGrid.TableStyle = gridStyleInfo1;
			this.CustomerGridDataBoundGrid.Text = "gridDataBoundGrid1";
			this.CustomerGridDataBoundGrid.UseListChangedEvent = true;
			// 
			// CUST_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CUST_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "ID";
			this.CUST_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CUST";
			this.CUST_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CUST_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CUST_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Name";
			this.CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CNAME";
			this.CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CNAME_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "[345I]";
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CTYPEA";
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellType = "ComboBox";
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.AutoComplete;
			this.CTYPEA_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Address 1";
			this.CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CADD1";
			this.CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CADD1_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Address 2";
			this.CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CADD2";
			this.CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CADD2_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Address 3";
			this.CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CADD3";
			this.CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CADD3_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Address 4";
			this.CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CADD4";
			this.CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CADD4_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "City";
			this.CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CCITY";
			this.CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CCITY_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "State";
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CSTATE";
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellType = "OriginalTextBox";
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.CSTATE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "ZIP";
			this.CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CZIP";
			this.CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CZIP_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Phone";
			this.CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CPHONE";
			this.CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CPHONE_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Fax";
			this.CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CFAX";
			this.CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CFAX_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "GL Prefix";
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CGLPREF";
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellType = "GLFullPrefix";
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.AutoComplete;
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.ReadOnly = false;
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.StrictValueType = true;
			this.CGLPREF_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Send Statement";
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CSNDSTM";
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellType = "CheckBox";
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(bool);
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			this.CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Retainage";
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CRETG";
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellType = "NumericEdit";
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(double);
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CurrencyEdit.CurrencyDecimalDigits = 3;
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CurrencyEdit.CurrencyGroupSeparator = "";
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CurrencyEdit.CurrencySymbol = "";
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CurrencyEdit.NullString = "";
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.ReadOnly = false;
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.StrictValueType = true;
			this.CRETG_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid
			// 
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.HeaderText = "Default Tax Group";
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.MappingName = "CTXGR";
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.AutoSize = true;
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellType = "DefaultTaxGroup";
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.CellValueType = typeof(string);
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.DropDownStyle = Syncfusion.Windows.Forms.Grid.GridDropDownStyle.AutoComplete;
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.ReadOnly = false;
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.StrictValueType = true;
			this.CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.WrapText = false;
			// 
			// ControlInitializationAgent
			// 
			this.ControlInitializationAgent.ControlContainer = "ControlContainer";
			this.ControlInitializationAgent.ControlExtender = "ControlExtender";
			this.ControlInitializationAgent.InstanceName = "ControlInitializationAgent";
			this.ControlInitializationAgent.MetaDataConnectionType = Sage.Windows.Forms.AOF.STO.ControlInitializationAgent.MetaDataSource.ArbitraryDataConnection;
			// 
			// CutCopyPasteInfoControl
			// 
			this.CutCopyPasteInfoControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.AgentControlExtender.SetColumnName(this.CutCopyPasteInfoControl, null);
			this.CutCopyPasteInfoControl.Location = new System.Drawing.Point(472, 0);
			this.AgentControlExtender.SetMappingName(this.CutCopyPasteInfoControl, null);
			this.CutCopyPasteInfoControl.Name = "CutCopyPasteInfoControl";
			this.CutCopyPasteInfoControl.Size = new System.Drawing.Size(32, 32);
			this.AgentControlExtender.SetSourceTableName(this.CutCopyPasteInfoControl, null);
			this.CutCopyPasteInfoControl.TabIndex = 1;
			this.AgentControlExtender.SetTableName(this.CutCopyPasteInfoControl, null);
			// 
			// lblGridDescription
			// 
			this.lblGridDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.AgentControlExtender.SetColumnName(this.lblGridDescription, null);
			this.lblGridDescription.Location = new System.Drawing.Point(0, 0);
			this.AgentControlExtender.SetMappingName(this.lblGridDescription, null);
			this.lblGridDescription.Name = "lblGridDescription";
			this.lblGridDescription.Size = new System.Drawing.Size(464, 36);
			this.AgentControlExtender.SetSourceTableName(this.lblGridDescription, null);
			this.lblGridDescription.TabIndex = 3;
			this.AgentControlExtender.SetTableName(this.lblGridDescription, null);
			// 
			// FormattingAgent
			// 
			this.FormattingAgent.DataSetWorkingSetName = "ARData";
			this.FormattingAgent.DataTableWorkingSetName = "ARCustomers";
			this.FormattingAgent.InstanceName = "FormattingAgent";
			this.FormattingAgent.SourceTableName = "ARM_MASTER_CUSTOMER";
			// 
			// CustomerPage
			// 
			this.AgentControlExtender.SetColumnName(this, null);
			this.Controls.Add(this.lblGridDescription);
			this.Controls.Add(this.CutCopyPasteInfoControl);
			this.Controls.Add(this.CustomerGridDataBoundGrid);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AgentControlExtender.SetMappingName(this, null);
			this.Name = "CustomerPage";
			this.Size = new System.Drawing.Size(500, 408);
			this.AgentControlExtender.SetSourceTableName(this, null);
			this.AgentControlExtender.SetTableName(this, null);
			((System.ComponentModel.ISupportInitialize)(this.GridAgentOrganizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CustomerGridDataBoundGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AgentControlExtender)).EndInit();
			this.ResumeLayout(false);

		}
		
		#endregion InitializeComponent

		#region AOF generated methods

		#region OnOneTimePreActivate
		/// <summary>
		/// Called just before this element is to be displayed the first time.
		/// </summary>
		public override bool OnOneTimePreActivate()
		{
			// The data path runs only when "PreviewMode" is present and false. A missing key is
			// handled like preview mode, so only control initialization runs.
			if (WorkingSetReference().Contains("PreviewMode") && !(bool)WorkingSetReference().GetValue("PreviewMode"))
			{
				// Order matters: the tax column is removed before the grid is bound, and the data
				// is loaded before ConnectGridToDataSource, which does nothing while _arData is
				// null.
				AdjustColumnsForTaxUsage();
				GetARData();
				ConnectGridToDataSource();

				// Setup the control collection and extender table
				WorkingSetReference().SetValue(ControlInitializationAgent.ControlExtender, AgentControlExtender);
				WorkingSetReference().SetValue(ControlInitializationAgent.ControlContainer, Controls);

				// Initialize controls
				ControlInitializationAgent.Activate(WorkingSetReference());

				// Activate the grid agent organizer after all the other agents are activated and their workingset values are set
				WorkingSetReference().SetValue(GridAgentOrganizer.GridName, CustomerGridDataBoundGrid);
				// The designer leaves the organizer's working set null, so it has to be assigned
				// here before Activate.
				GridAgentOrganizer.workingSet = WorkingSetReference();
				GridAgentOrganizer.Activate();

				// Initialize formatting agent
				FormattingAgent.Activate(WorkingSetReference());

				// Initialize the grid
				CustomerGridDataBoundGrid.AllowDragSelectedCols = false;
				// The grid was given these same values by the designer or the constructor; they
				// are set again after every agent has been activated.
				CSNDSTM_GridBoundColumn_for_CustomerGridDataBoundGrid.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			}
			else
			{
				// Setup the control collection and extender table
				WorkingSetReference().SetValue(ControlInitializationAgent.ControlExtender, AgentControlExtender);
				WorkingSetReference().SetValue(ControlInitializationAgent.ControlContainer, Controls);

				// Initialize controls
				ControlInitializationAgent.Activate(WorkingSetReference());

			}
			// Both paths report success; a failed data load only leaves the grid unbound.
			return true;
		}
		#endregion OnOneTimePreActivate

		#region OnOneTimeInitialization
		/// <summary>
		/// Performs processing required when this element is activated.
		/// </summary>
		public override bool OnOneTimeInitialization()
		{
			// Initialize control text
			_InitializeControlText();
			// Only the localized texts are set here; loading data and activating agents happen in
			// OnOneTimePreActivate.
			return true;
		}
		#endregion OnOneTimeInitialization

		#region OnElementDeactivate
		/// <summary>
		/// Called when focus is being moved away from this control.
		/// </summary>
		public override bool OnElementDeactivate(ElementDeactivationDirection eDirection)
		{
			// Uses the same PreviewMode test as activation, so write-back is attempted only on the
			// path that could have loaded data.
			if (WorkingSetReference().Contains("PreviewMode") && !(bool)WorkingSetReference().GetValue("PreviewMode"))
			{
				// WaitProgress runs UpdateCustomerDelegate while it shows the message; the update
				// passes the whole DataSet object to the service.
				Sage.Windows.Forms.CRE.Controls.WaitProgress.ShowDialog(new Sage.Business.Shared.WorkerDelegate(UpdateCustomerDelegate), "Please wait while Accounts Receivable records are updated.");
			}
			// The page is undocked and hidden whether or not an update was attempted.
			this.Dock = System.Windows.Forms.DockStyle.None;
			this.Visible = false;
			return true;
		}
		#endregion OnElementDeactivate

		#endregion AOF generated methods

		#region GLFullPrefixProvider

		/// <summary>
		/// Gets the data provider object for the GL prefix combobox.
		/// </summary>
		private Sage.Windows.Forms.CRE.Controls.IListDataProvider GLFullPrefixProvider
		{
			// The provider is built from the accounting connection on the first read, which
			// happens in the constructor; later reads return the cached instance.
			get 
			{
				// Create the data provider
				if (_glFullPrefixProvider == null)
				{
					_glFullPrefixProvider = Sage.Windows.Forms.CRE.GeneralLedger.DataProviders.FullPrefixDataProvider(SharedStaticHelpers.GetAccountingConnection(WorkingSetReference()));
				}
				return _glFullPrefixProvider;
			}
		}

		#endregion GLFullPrefixProvider

		#region TXTaxGroupDataProvider

		/// <summary>
		/// Gets the data provider object for the tax group combobox.
		/// </summary>
		private Sage.Windows.Forms.CRE.Controls.IListDataProvider TXGroupProvider
		{
			get 
			{
				// Create the data provider
				if (_txTaxGroupProvider == null)
				{
					// Taken from a static member, unlike the GL provider, which is built from a
					// connection.
					_txTaxGroupProvider = Sage.Windows.Forms.CRE.Tax.DataProviders.TXTaxGroupsDataProvider;
				}
				return _txTaxGroupProvider;
			}
		}

		#endregion TXTaxGroupDataProvider

		#region GetARData
		/// <summary>
		/// Loads at most once per page: after a successful load, later calls make no service call.
		/// Without the "ARData" result, _arData stays null and nothing is put in the working set.
		/// </summary>
		private void GetARData()
		{
			if(_arData == null)
			{
				// Get accounting connection
				Sage.Windows.Forms.CRE.Shared.ServiceProxy spProxy = new Sage.Windows.Forms.CRE.Shared.ServiceProxy(SharedStaticHelpers.GetAccountingConnection(WorkingSetReference()), "Accounts Receivable Setup");

				// Sends the command "AR_Entity_Commands:GetARAllCustomers" with the security table
				// from SetSecurityInformation and asks for the "ARData" result.
				System.Collections.Hashtable objHashTable = spProxy.ExecuteAndReturn(string.Format("{0}:{1}", "AR_Entity_Commands", "GetARAllCustomers"), SetSecurityInformation(), new string[]{"ARData"});
				if (objHashTable != null && objHashTable.Contains("ARData"))
				{
					_arData = (System.Data.DataSet)objHashTable["ARData"];
					// Stored under "ARData" so the formatting agent, configured with that name,
					// can find the DataSet.
					WorkingSetReference().SetValue("ARData", _arData);
				}
			}
		}

		/// <summary>
		/// Adapter that matches the WorkerDelegate signature so WaitProgress can run the update;
		/// sender and args are ignored.
		/// </summary>
		private void UpdateCustomerDelegate(object sender, WorkerEventArgs args) 
		{
			UpdateARData();
		}

		private void UpdateARData()
		{
			// Null when the load failed or the data path never ran; in that case nothing is sent.
			if(_arData != null)
			{
				// Get accounting connection
				Sage.Windows.Forms.CRE.Shared.ServiceProxy spProxy = new Sage.Windows.Forms.CRE.Shared.ServiceProxy(SharedStaticHelpers.GetAccountingConnection(WorkingSetReference()), "Accounts Receivable Setup");
				System.Collections.Hashtable objHashTable = new System.Collections.Hashtable();
				objHashTable.Add("ARData", _arData);
				// Execute returns nothing here, so the method does not check the result of the
				// update.
				spProxy.Execute(string.Format("{0}:{1}", "AR_Entity_Commands", "UpdateARAllCustomers"), objHashTable);
			}
		}

		/// <summary>
		/// Returns true only when the service reports ARSettingsUsingTax equal to 1. A null table,
		/// a missing key, or a value such as 0 or 2 gives false. A value that Convert.ToInt16
		/// cannot convert throws. Unlike GetARData, no security information is sent.
		/// </summary>
		private bool GetARUsingTaxes()
		{
			// Get accounting connection
			Sage.Windows.Forms.CRE.Shared.ServiceProxy spProxy = new Sage.Windows.Forms.CRE.Shared.ServiceProxy(SharedStaticHelpers.GetAccountingConnection(WorkingSetReference()), "Accounts Receivable Setup");

			System.Collections.Hashtable objHashTable = spProxy.ExecuteAndReturn(string.Format("{0}:{1}", "AR_Entity_Commands", "GetARSettingsUsingTax"), new string[]{"ARSettingsUsingTax"});
			if (objHashTable != null && objHashTable.Contains("ARSettingsUsingTax"))
			{
				return (Convert.ToInt16(objHashTable["ARSettingsUsingTax"]) == 1);
			}
			return false;
		}
		#endregion GetARData

		#region ConnectGridToDataSource
		private void ConnectGridToDataSource()
		{
			// Without an ARCustomers table the grid gets no data source and the extender gets no
			// table for type recognition.
			if(_arData != null && _arData.Tables.Contains("ARCustomers"))
			{
				System.Data.DataTable objARCustomers = _arData.Tables["ARCustomers"];
				// The DataTable is bound directly, so grid edits change rows inside _arData, which
				// UpdateARData later sends back.
				CustomerGridDataBoundGrid.DataSource = objARCustomers;
				// Add new data table to agent control extender to enable type recognition
				AgentControlExtender.UseDataTable(objARCustomers);

			}
		
		
		}
		#endregion ConnectGridToDataSource

		#region SetSecurityInformation

		/// <summary>
		/// Retrieves security information from the working set.
		/// </summary>
		/// <returns>Hashtable containing security information.</returns>
		private Hashtable SetSecurityInformation()
		{
			// Starts empty. Each credential is added only if "AppShell" is in the working set and
			// the matching global-store key exists, so the result holds zero, one or two entries.
			Hashtable htSecurityInformation = new Hashtable();
			// Check for appshell
			if(WorkingSetReference().Contains("AppShell"))
			{
				Sage.UI.AppShell.IAppShell objAppShell = (Sage.UI.AppShell.IAppShell)WorkingSetReference().GetValue("AppShell");
				// Check for user id
				if(objAppShell.GlobalDataStore.Contains(objAppShell.ID + "UserID"))
				{
					// Global-store keys are the shell ID followed by "UserID" or "Password"; for
					// an ID of "7", the key is "7UserID". The table keys are the working-set names
					// defined on SynchronizeARABCustomersAgent.
					htSecurityInformation[Sage.Business.CRE.AccountsReceivable.SynchronizeARABCustomersAgent.UserIDWorkingSetName] = objAppShell.GlobalDataStore.GetData(objAppShell.ID + "UserID");
				}
				// Check for password
				if(objAppShell.GlobalDataStore.Contains(objAppShell.ID + "Password"))
				{
					htSecurityInformation[Sage.Business.CRE.AccountsReceivable.SynchronizeARABCustomersAgent.PasswordWorkingSetName] = objAppShell.GlobalDataStore.GetData(objAppShell.ID + "Password");
				}
			}
			return htSecurityInformation;
		}
		#endregion SetSecurityInformation

		#region AdjustColumnsForTaxUsage

		/// <summary>
		/// Removes tax column if ar is not using taxes
		/// </summary>
		private void AdjustColumnsForTaxUsage()
		{
			// Calls the service every time it runs; a false result, including a failed lookup,
			// removes the column.
			if(!GetARUsingTaxes())
			{
				RemoveTaxColumn();
			}	
		}

		#endregion AdjustColumnsForTaxUsage

		#region RemoveTaxColumn

		/// <summary>
		/// Removes the tax column.
		/// </summary>
		private void RemoveTaxColumn()
		{
			// Only the grid's bound column is removed; the CTXGR column in the DataTable is
			// untouched and still goes back with the update.
			CustomerGridDataBoundGrid.GridBoundColumns.Remove(CTXGR_GridBoundColumn_for_CustomerGridDataBoundGrid);
		}
		#endregion RemoveTaxColumn
		#endregion Methods

	}
}
