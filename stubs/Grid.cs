// Stand-in for the grid control package (Syncfusion.Windows.Forms.Grid; a paid licence, not
// served): GridDataBoundGrid is a Windows Forms DataGridView showing its GridBoundColumns
// (MappingName, HeaderText, check boxes for CheckBox cells) with the rows of its DataSource
// table. The style and model members the pages set are kept as values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Drawing
{
    public class GridFontInfo
    {
        public bool Bold { get; set; }
        public bool Italic { get; set; }
        public bool Strikeout { get; set; }
        public bool Underline { get; set; }
    }
}

namespace Syncfusion.Windows.Forms.Grid
{
    public enum GridDropDownStyle { AutoComplete }
    public enum GridHorizontalAlignment { Center }
    public enum GridShowCurrentCellBorder { GrayWhenLostFocus }
    public enum GridSortBehavior { SortSingleColumn }

    public class GridCurrencyEditInfo
    {
        public int CurrencyDecimalDigits { get; set; }
        public string CurrencyGroupSeparator { get; set; }
        public string CurrencySymbol { get; set; }
        public string NullString { get; set; }
    }

    public class GridStyleInfo
    {
        public bool AutoSize { get; set; }
        public Type CellValueType { get; set; }
        public bool WrapText { get; set; }
        public string CellType { get; set; }
        public GridDropDownStyle DropDownStyle { get; set; }
        public bool ReadOnly { get; set; }
        public bool StrictValueType { get; set; }
        public GridHorizontalAlignment HorizontalAlignment { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public GridCurrencyEditInfo CurrencyEdit { get; } = new GridCurrencyEditInfo();
        public GridFontInfo Font { get; } = new GridFontInfo();
    }

    public class GridBoundColumn
    {
        public string HeaderText { get; set; }
        public string MappingName { get; set; }
        public GridStyleInfo StyleInfo { get; } = new GridStyleInfo();
        public object Tag { get; set; }
    }

    public class GridCellModelBase
    {
        public GridCellModelBase(GridModel model) { Model = model; }
        public GridModel Model { get; }
    }

    public class GridModelOptions
    {
        public bool AllowDragSelectedCols { get; set; }
    }

    public class GridModel
    {
        public GridModelOptions Options { get; } = new GridModelOptions();
        public Dictionary<string, GridCellModelBase> CellModels { get; } = new Dictionary<string, GridCellModelBase>();
    }

    public class GridControlBase : DataGridView
    {
        public GridModel Model { get; } = new GridModel();
    }

    /// <summary>The bound columns of a grid.</summary>
    public class GridBoundColumnsCollection : Collection<GridBoundColumn>
    {
        readonly GridDataBoundGrid _grid;

        internal GridBoundColumnsCollection(GridDataBoundGrid grid) { _grid = grid; }

        public void AddRange(GridBoundColumn[] columns)
        {
            foreach (GridBoundColumn column in columns) Add(column);
        }

        protected override void InsertItem(int index, GridBoundColumn item) { base.InsertItem(index, item); _grid.ShowColumns(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); _grid.ShowColumns(); }
    }

    /// <summary>Shows its bound columns once they are initialized (EndInit), and again whenever one is added or removed.</summary>
    public class GridDataBoundGrid : GridControlBase, ISupportInitialize
    {
        public GridDataBoundGrid()
        {
            GridBoundColumns = new GridBoundColumnsCollection(this);
        }

        public GridBoundColumnsCollection GridBoundColumns { get; }
        public bool AllowDragSelectedCols { get; set; }
        public bool OptimizeInsertRemoveCells { get; set; }
        public GridShowCurrentCellBorder ShowCurrentCellBorderBehavior { get; set; }
        public GridSortBehavior SortBehavior { get; set; }
        public GridStyleInfo TableStyle { get; set; }
        public bool UseListChangedEvent { get; set; }

        DataTable _table;
        bool _showing;

        /// <summary>
        /// The table shown. The grid holds its rows unbound (Mono's grid commits a blank row when
        /// a new one is started on a bound table) and writes each edit back into the table.
        /// </summary>
        public new object DataSource
        {
            get => _table;
            set
            {
                _table = (DataTable)value;
                ShowRows();
            }
        }

        void ShowRows()
        {
            _showing = true;
            Rows.Clear();
            foreach (DataRow row in _table?.Rows.Cast<DataRow>() ?? Enumerable.Empty<DataRow>())
            {
                DataGridViewRow gridRow = Rows[Rows.Add()];
                gridRow.Tag = row;
                foreach (DataGridViewColumn column in Columns)
                    gridRow.Cells[column.Index].Value = row[column.DataPropertyName];
            }
            _showing = false;
        }

        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            WriteBack(e.RowIndex);
        }

        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            base.OnCellEndEdit(e);
            WriteBack(e.RowIndex);
        }

        /// <summary>Writes a grid row's values into its table row, adding one for a new grid row that holds a value.</summary>
        void WriteBack(int rowIndex)
        {
            if (_showing || _table == null || rowIndex < 0) return;
            DataGridViewRow gridRow = Rows[rowIndex];
            DataRow row = gridRow.Tag as DataRow ?? _table.NewRow();
            bool blank = true;
            foreach (DataGridViewColumn column in Columns)
            {
                DataColumn tableColumn = _table.Columns[column.DataPropertyName];
                object value = gridRow.Cells[column.Index].Value;
                value = value == null || value as string == "" ? DBNull.Value : value is DBNull ? value : Convert.ChangeType(value, tableColumn.DataType);
                blank &= value is DBNull;
                if (!Equals(row[tableColumn], value)) row[tableColumn] = value;
            }
            if (row.RowState == DataRowState.Detached && !blank)
            {
                _table.Rows.Add(row);
                gridRow.Tag = row;
            }
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() => ShowColumns();

        internal void ShowColumns()
        {
            Columns.Clear();
            foreach (GridBoundColumn bound in GridBoundColumns)
            {
                DataGridViewColumn column = bound.StyleInfo.CellType == "CheckBox" ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                column.Name = column.DataPropertyName = bound.MappingName;
                column.HeaderText = bound.HeaderText;
                Columns.Add(column);
            }
            ShowRows();
        }
    }
}
