// Stand-ins for the suite's window framework: the wizard page base (Sage.Windows.Forms), the grid
// and control agents a page configures (Sage.Windows.Forms.AOF, .Design, .STO), the formatting
// agent and text service (Sage.Business.CRE) and the worker delegate (Sage.Business.Shared).
// The agents are plain: they keep their settings, and GridAgentOrganizer activates its pipeline on
// its grid; the cut/copy/paste agent turns off the grid's own copy (Ctrl+C) where copy is not enabled.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Sage.AOF;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms
{
    public enum ElementDeactivationDirection { Forward, Backward }

    /// <summary>A wizard page built on the wizard's working set; the wizard runs its three steps.</summary>
    public class UIElementsBase : UserControl
    {
        readonly WorkingSetV1 _workingSet;

        public UIElementsBase(object oWorkingSet) { _workingSet = (WorkingSetV1)oWorkingSet; }

        public WorkingSetV1 WorkingSetReference() => _workingSet;

        public string Description { get; set; }

        public virtual bool OnOneTimePreActivate() => true;
        public virtual bool OnOneTimeInitialization() => true;
        public virtual bool OnElementDeactivate(ElementDeactivationDirection eDirection) => true;
    }
}

namespace Sage.Windows.Forms.AOF
{
    public enum ClipboardEnabledOptions { Never, IfReadWrite }

    public class ClipboardOptions
    {
        public ClipboardEnabledOptions EnabledOption { get; set; }
        public bool Show { get; set; }
    }

    public class GridAgent : Agent
    {
        /// <summary>The grid the organizer activates this agent for.</summary>
        internal GridDataBoundGrid Grid { get; set; }

        public override bool Activate(WorkingSetV1 workingSet) => true;
    }

    public class GridFacilitiesAgent : GridAgent
    {
        public string BufferColumn { get; set; }
        public string ControlColumns { get; set; }
        public bool FillLastColumn { get; set; }
        public string GridHelp { get; set; }
        public string RequiredColumns { get; set; }
        public int RowHeaderWidth { get; set; }
        public bool SelectAll { get; set; }
    }

    public class GridColumnSaverAgentSyncfusion : GridAgent { public string SettingsCoordinator { get; set; } }
    public class GridFillDownAgentSyncfusion : GridAgent { }
    public class GridFreezeColumnAgentSyncfusion : GridAgent { }
    public class GridRowCommandsAgentSyncfusion : GridAgent { }

    public class GridShowHideColumnAgent : GridAgent
    {
        public string ControlColumns { get; set; }
        public string RequiredColumns { get; set; }
    }

    public class GridCutCopyPasteAgentSyncfusion : GridAgent
    {
        public ClipboardOptions CopyOptions { get; } = new ClipboardOptions();
        public ClipboardOptions CutOptions { get; } = new ClipboardOptions();
        public ClipboardOptions PasteOptions { get; } = new ClipboardOptions();
        public bool IncludeHiddenColumns { get; set; }
        public int PasteWarningRowCountThreshold { get; set; }

        /// <summary>The grid copies its selected cells only where copy is enabled; it has no cut or paste of its own.</summary>
        public override bool Activate(WorkingSetV1 workingSet)
        {
            if (CopyOptions.EnabledOption != ClipboardEnabledOptions.IfReadWrite || Grid.ReadOnly) Grid.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            return true;
        }
    }

    public class GridColumnIndicatorsAgentSyncfusion : GridAgent
    {
        public string ControlColumns { get; set; }
        public bool DisplayHiddenColumnIndicator { get; set; }
        public bool DisplayLockColumnIndicator { get; set; }
        public bool DisplayTip { get; set; }
        public Color HiddenIndicatorColor { get; set; }
        public Color LockIndicatorColor { get; set; }
    }

    public class GridValidationManagerAgentSyncfusion : GridAgent
    {
        public string DataTableEventController { get; set; }
        public bool StickMessages { get; set; }
    }

    public class GridUndoAgent : GridAgent
    {
        public bool EnableRedo { get; set; }
        public bool EnableUndo { get; set; }
    }

    public class NumericEditCellModel : GridCellModelBase
    {
        public NumericEditCellModel(GridModel model) : base(model) { }
    }

    /// <summary>Keeps the four names it extends each control with, and the data tables it is given.</summary>
    public class AgentControlExtender : Component, ISupportInitialize
    {
        readonly Dictionary<Control, string[]> _names = new Dictionary<Control, string[]>();

        public List<DataTable> DataTables { get; } = new List<DataTable>();

        string[] Names(Control control) => _names.TryGetValue(control, out var names) ? names : _names[control] = new string[4];

        public void SetColumnName(Control control, string value) => Names(control)[0] = value;
        public void SetMappingName(Control control, string value) => Names(control)[1] = value;
        public void SetSourceTableName(Control control, string value) => Names(control)[2] = value;
        public void SetTableName(Control control, string value) => Names(control)[3] = value;
        public void UseDataTable(DataTable table) => DataTables.Add(table);
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Sage.Windows.Forms.AOF.Design
{
    /// <summary>Activates its pipeline of grid agents for its grid over its working set.</summary>
    public class GridAgentOrganizer : Component, ISupportInitialize
    {
        public GridAgentOrganizer(IContainer container) { container.Add(this); }

        public WorkingSetV1 workingSet;
        public List<IAgent> ActivationPipeline { get; } = new List<IAgent>();
        public string BucketName { get; set; }
        public string ControlColumnsName { get; set; }
        public bool DelayActivation { get; set; }
        public GridDataBoundGrid Grid { get; set; }
        public string GridName { get; set; }
        public StringCollection RequiredColumns { get; } = new StringCollection();
        public string RequiredColumnsName { get; set; }
        public string SettingsCoordinatorName { get; set; }

        public bool Activate()
        {
            foreach (IAgent agent in ActivationPipeline)
            {
                if (agent is GridAgent gridAgent) gridAgent.Grid = Grid;
                if (!agent.Activate(workingSet)) return false;
            }
            return true;
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Sage.Windows.Forms.AOF.STO
{
    /// <summary>Plain stand-in: sets up the page's controls from the metadata.</summary>
    public class ControlInitializationAgent : Component, IAgent
    {
        public enum MetaDataSource { ArbitraryDataConnection }

        public string InstanceName { get; set; }
        public string ControlContainer { get; set; }
        public string ControlExtender { get; set; }
        public MetaDataSource MetaDataConnectionType { get; set; }
        public bool Activate(WorkingSetV1 workingSet) => true;
    }
}

namespace Sage.Business.CRE
{
    /// <summary>Plain stand-in: formats a data set's table from the metadata.</summary>
    public class FormattingAgent : Component, IAgent
    {
        public string InstanceName { get; set; }
        public string DataSetWorkingSetName { get; set; }
        public string DataTableWorkingSetName { get; set; }
        public string SourceTableName { get; set; }
        public bool Activate(WorkingSetV1 workingSet) => true;
    }

    /// <summary>Reads texts from an XML file by their XPath.</summary>
    public class TextService
    {
        readonly XmlDocument _texts = new XmlDocument();

        public TextService(string path) { _texts.Load(path); }

        public string GetText(string xpath) => _texts.SelectSingleNode(xpath)?.InnerText;
    }
}

namespace Sage.Business.Shared
{
    public class WorkerEventArgs : EventArgs
    {
    }

    public delegate void WorkerDelegate(object sender, WorkerEventArgs args);
}
