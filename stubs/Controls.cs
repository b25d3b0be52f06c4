// Stand-ins for the suite's Windows Forms controls (Sage.Windows.Forms.CRE.Controls): the list
// data provider interface of its combo boxes; ComboBoxExt1, a combo box showing its provider's
// rows and asking the provider to validate what was typed; the combo box grid cell model and its
// column properties; the wait dialog. Also the setup-wizard helpers: the cut/copy/paste info
// control and the accounting connection of a working set (Sage.Windows.Forms.CRE.SetupCentral),
// the service proxy (Sage.Windows.Forms.CRE.Shared), and the GL prefix and tax group providers of
// the GL and tax modules (plain: empty lists).
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.Shared;
using Sage.Windows.Forms.CRE.Controls;
using Syncfusion.Windows.Forms.Grid;

namespace Sage.Windows.Forms.CRE.Controls
{
    public interface IListDataProvider
    {
        DataTable GridDataSource { get; }
        StringCollection ColumnHeadings { get; }
        StringCollection HiddenColumns { get; }
        string MetaDataTableName { get; }
        string DefaultValueMember { get; }
        string DefaultDisplayMember { get; }
        void Validate(object sender, CancelEventArgs e);
        event EventHandler DataSourceRequeried;
        int GetDefaultColumnWidth(string strColumn);
        int GetMaxColumnWidth(string strColumn);
        string Format(string text);
        bool FindExact(string text, out string value);
        DataRow GetRow(object value);
        IComparer GetComparer(string strColumnName);
        void Requery();
    }

    public class ComboBoxExt1 : ComboBox
    {
        IListDataProvider _dataProvider;

        public IListDataProvider DataProvider
        {
            get => _dataProvider;
            set
            {
                _dataProvider = value;
                _dataProvider.DataSourceRequeried += (sender, e) => ShowRows();
                ShowRows();
            }
        }

        /// <summary>The value typed or picked.</summary>
        public string SavedValue
        {
            get => Text;
            set => Text = value;
        }

        void ShowRows()
        {
            DisplayMember = ValueMember = _dataProvider.DefaultValueMember;
            DataSource = _dataProvider.GridDataSource;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            _dataProvider?.Validate(this, e);
        }
    }

    /// <summary>A grid cell showing a ComboBoxExt1 over a list data provider.</summary>
    public class ComboBoxExt1GridCellModel : GridCellModelBase
    {
        public ComboBoxExt1GridCellModel(GridModel model, WorkingSetV1 workingSet, string agentName, IListDataProvider dataProvider)
            : base(model)
        {
            DataProvider = dataProvider;
        }

        public IListDataProvider DataProvider { get; }
    }

    public class ComboBoxExt1CustomProperties
    {
        public ComboBoxExt1CustomProperties(bool dropDownOnClick) { DropDownOnClick = dropDownOnClick; }

        public bool DropDownOnClick { get; }
    }

    public static class WaitProgress
    {
        /// <summary>Shows the message in a dialog while the worker runs, and closes it when the worker is done.</summary>
        public static void ShowDialog(WorkerDelegate worker, string message)
        {
            using (Form dialog = new Form { Text = message, Width = 420, Height = 90, StartPosition = FormStartPosition.CenterScreen })
            {
                dialog.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
                dialog.Shown += (sender, e) =>
                {
                    dialog.Refresh();
                    try { worker(dialog, new WorkerEventArgs()); }
                    finally { dialog.Close(); }
                };
                dialog.ShowDialog();
            }
        }
    }

    /// <summary>Plain stand-in for another module's list: it lists nothing.</summary>
    public class EmptyListDataProvider : IListDataProvider
    {
        public DataTable GridDataSource { get; } = new DataTable();
        public StringCollection ColumnHeadings { get; } = new StringCollection();
        public StringCollection HiddenColumns { get; } = new StringCollection();
        public string MetaDataTableName => "";
        public string DefaultValueMember => "";
        public string DefaultDisplayMember => "";
        public void Validate(object sender, CancelEventArgs e) { }
        public event EventHandler DataSourceRequeried { add { } remove { } }
        public int GetDefaultColumnWidth(string strColumn) => 0;
        public int GetMaxColumnWidth(string strColumn) => 0;
        public string Format(string text) => text;
        public bool FindExact(string text, out string value) { value = null; return false; }
        public DataRow GetRow(object value) => null;
        public IComparer GetComparer(string strColumnName) => null;
        public void Requery() { }
    }
}

namespace Sage.Windows.Forms.CRE.SetupCentral
{
    public class CutCopyPasteInfoControl : UserControl
    {
    }

    public static class SharedStaticHelpers
    {
        public static string GetAccountingConnection(WorkingSetV1 workingSet) => (string)workingSet.GetValue(ServiceHost.ConnectionName);
    }
}

namespace Sage.Windows.Forms.CRE.Shared
{
    /// <summary>Calls the entity service for an accounting connection.</summary>
    public class ServiceProxy
    {
        readonly string _connection;

        public ServiceProxy(string connection, string callerName) { _connection = connection; }

        public void Execute(string command, Hashtable inputs) => ServiceHost.Execute(_connection, command, inputs, new string[0]);

        public Hashtable ExecuteAndReturn(string command, Hashtable inputs, string[] returnNames) =>
            ServiceHost.Execute(_connection, command, inputs, returnNames);

        public Hashtable ExecuteAndReturn(string command, string[] returnNames) => ExecuteAndReturn(command, null, returnNames);
    }
}

namespace Sage.Windows.Forms.CRE.GeneralLedger
{
    public static class DataProviders
    {
        public static IListDataProvider FullPrefixDataProvider(string connection) => new EmptyListDataProvider();
    }
}

namespace Sage.Windows.Forms.CRE.Tax
{
    public static class DataProviders
    {
        public static IListDataProvider TXTaxGroupsDataProvider => new EmptyListDataProvider();
    }
}

namespace Sage.Windows.Forms.SyncfusionExtensions
{
    /// <summary>The parts name this namespace in a using; nothing in it is called.</summary>
    public static class SyncfusionExtensionsNamespace
    {
    }
}
