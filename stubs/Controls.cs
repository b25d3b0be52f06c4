// Stand-ins for the suite's Windows Forms controls (Sage.Windows.Forms.CRE.Controls): the list
// data provider interface of its combo boxes, and ComboBoxExt1, a combo box showing its provider's
// rows and asking the provider to validate what was typed.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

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
}

namespace Sage.Windows.Forms.SyncfusionExtensions
{
    /// <summary>The parts name this namespace in a using; nothing in it is called.</summary>
    public static class SyncfusionExtensionsNamespace
    {
    }
}
