// Stand-in for the grid control package (Syncfusion.Windows.Forms.Grid; a paid licence, not
// served): GridDataBoundGrid is a Windows Forms DataGridView showing its GridBoundColumns
// (MappingName, HeaderText, check boxes for CheckBox cells) with the rows of its DataSource
// table. The style and model members the pages set are kept as values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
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

        /// <summary>Mono's grid puts a value typed into its new row in place only after the edit ends; it is written when the cell is left.</summary>
        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            base.OnCellLeave(e);
            WriteBack(e.RowIndex);
        }

        /// <summary>Rows the user deletes (Mono's grid raises no UserDeletingRow) are deleted from the table too.</summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            List<DataGridViewRow> selected = SelectedRows.Cast<DataGridViewRow>().ToList();
            bool processed = base.ProcessDataGridViewKey(e);
            foreach (DataGridViewRow gridRow in selected)
                if (gridRow.DataGridView == null && gridRow.Tag is DataRow row) row.Delete();
            return processed;
        }

        /// <summary>
        /// Writes a grid row's values into its table row, adding one for a new grid row that holds a
        /// value. Each cell then shows its column's error in the table, or why its value can't be held.
        /// </summary>
        void WriteBack(int rowIndex)
        {
            if (_showing || _table == null || rowIndex < 0) return;
            DataGridViewRow gridRow = Rows[rowIndex];
            DataRow row = gridRow.Tag as DataRow ?? _table.NewRow();
            bool blank = true;
            foreach (DataGridViewColumn column in Columns)
            {
                DataColumn tableColumn = _table.Columns[column.DataPropertyName];
                DataGridViewCell cell = gridRow.Cells[column.Index];
                object value = cell.Value;
                try
                {
                    value = value == null || value as string == "" ? DBNull.Value : value is DBNull ? value : Convert.ChangeType(value, tableColumn.DataType);
                    blank &= value is DBNull;
                    if (!Equals(row[tableColumn], value)) row[tableColumn] = value;
                    cell.ErrorText = row.GetColumnError(tableColumn);
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException || e is DataException)
                {
                    cell.ErrorText = e.Message;
                }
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
                DataGridViewColumn column = bound.StyleInfo.CellType == "CheckBox" ? new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn { CellTemplate = new ErrorMarkTextBoxCell() };
                column.Name = column.DataPropertyName = bound.MappingName;
                column.HeaderText = bound.HeaderText;
                Columns.Add(column);
            }
            ShowRows();
        }
    }

    /// <summary>A text cell that shows its error mark (Mono's text cell gives the mark no room): at its right edge, with the error as its tip.</summary>
    class ErrorMarkTextBoxCell : DataGridViewTextBoxCell
    {
        protected override Rectangle GetErrorIconBounds(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex) =>
            string.IsNullOrEmpty(GetErrorText(rowIndex)) ? Rectangle.Empty : new Rectangle(Size.Width - 17, (Size.Height - 11) / 2, 12, 11);
    }
}
