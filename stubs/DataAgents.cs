// Stand-in for the host's data agents (Sage.Data.AOF). Each data file is an SQLite file of its
// name in the data folder; a command is looked up by name in its command group, an XML file
// (GROUP.xml) beside the program, that names the file and holds the SQL, whose @parameters take
// working-set values of the same name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Mono.Data.Sqlite;
using Sage.AOF;

namespace Sage.Data.AOF
{
    public abstract class DataAgent : Agent
    {
        static readonly Dictionary<string, XmlDocument> _groups = new Dictionary<string, XmlDocument>();

        public string CommandGroup { get; set; }
        public string Command { get; set; }

        /// <summary>Opens the command's data file (creating it only when asked) and binds its parameters.</summary>
        protected SqliteCommand OpenCommand(WorkingSetV1 workingSet, bool create = false)
        {
            XmlDocument group;
            lock (_groups)
            {
                if (!_groups.TryGetValue(CommandGroup, out group))
                {
                    group = new XmlDocument();
                    group.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CommandGroup + ".xml"));
                    _groups[CommandGroup] = group;
                }
            }
            XmlElement command = null;
            foreach (XmlElement element in group.DocumentElement.SelectNodes("Command"))
                if (element.GetAttribute("Name") == Command) command = element;
            if (command == null) throw new ArgumentException("Unknown command: " + CommandGroup + ":" + Command);

            string path = Path.Combine(ServiceHost.DataFolder(workingSet), command.GetAttribute("File"));
            SqliteConnection connection = new SqliteConnection("Data Source=" + path + (create ? "" : ";FailIfMissing=True"));
            connection.Open();
            SqliteCommand sql = new SqliteCommand(command.InnerText, connection);
            foreach (Match name in Regex.Matches(command.InnerText, @"@\w+"))
                if (!sql.Parameters.Contains(name.Value))
                    sql.Parameters.AddWithValue(name.Value, workingSet.GetValue(name.Value) ?? DBNull.Value);
            return sql;
        }
    }

    /// <summary>Fills ResultingTableName, into the ParentDataSetName data set when one is named.</summary>
    public class GetDataAgent : DataAgent
    {
        public string ParentDataSetName { get; set; }
        public string ResultingTableName { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            DataTable table = new DataTable(ResultingTableName);
            using (SqliteCommand command = OpenCommand(workingSet))
            using (command.Connection)
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
                adapter.Fill(table);

            if (string.IsNullOrEmpty(ParentDataSetName)) workingSet.SetValue(ResultingTableName, table);
            else PutTable(workingSet, ParentDataSetName, table);
            return true;
        }

        /// <summary>Puts the table into the working set's data set of that name, in place of one of the same name.</summary>
        public static void PutTable(WorkingSetV1 workingSet, string dataSetName, DataTable table)
        {
            DataSet dataSet = workingSet.GetValue(dataSetName) as DataSet ?? new DataSet(dataSetName);
            if (dataSet.Tables.Contains(table.TableName)) dataSet.Tables.Remove(table.TableName);
            dataSet.Tables.Add(table);
            workingSet.SetValue(dataSetName, dataSet);
        }
    }

    public class GetScalarDataAgent : DataAgent
    {
        public string ResultingObjectName { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            using (SqliteCommand command = OpenCommand(workingSet))
            using (command.Connection)
                workingSet.SetValue(ResultingObjectName, command.ExecuteScalar());
            return true;
        }
    }

    /// <summary>Writes the table's added, changed and deleted rows through the command's select.</summary>
    public class UpdateFromDataTableAgent : DataAgent
    {
        public string DataSetName { get; set; }
        public string DataTableName { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            using (SqliteCommand command = OpenCommand(workingSet))
            using (command.Connection)
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            using (new SqliteCommandBuilder(adapter))
                adapter.Update(((DataSet)workingSet.GetValue(DataSetName)).Tables[DataTableName]);
            return true;
        }
    }

    /// <summary>Runs the command, creating its data file when it is missing.</summary>
    public class ExecuteNonQueryCommandAgent : DataAgent
    {
        public override bool Activate(WorkingSetV1 workingSet)
        {
            using (SqliteCommand command = OpenCommand(workingSet, true))
            using (command.Connection)
                command.ExecuteNonQuery();
            return true;
        }
    }

    /// <summary>Plain stand-in: row management of the grid; nothing a job returns depends on it.</summary>
    public class RowManagementAgent : Agent
    {
        public enum RowDeletionManagement { ExcludeDeletedRows }

        public string SourceTableName { get; set; }
        public string DataSet { get; set; }
        public string TableName { get; set; }
        public RowDeletionManagement ManageRowDeletion { get; set; }

        public override bool Activate(WorkingSetV1 workingSet) => true;
    }

    /// <summary>
    /// Watches the table: a row whose mapped column takes a value that Service:Command already
    /// counts (ReturnParamName above 0) gets a column error.
    /// </summary>
    public class UniqueIDValidationAgent : Agent
    {
        public string DataSetName { get; set; }
        public string DataTableName { get; set; }
        public string Service { get; set; }
        public string Command { get; set; }
        public Hashtable ParameterMap { get; } = new Hashtable();
        public string ReturnParamName { get; set; }
        public string SourceTableName { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            string connection = ServiceHost.DataFolder(workingSet);
            DataTable table = ((DataSet)workingSet.GetValue(DataSetName)).Tables[DataTableName];
            table.ColumnChanged += (sender, e) =>
            {
                if (!ParameterMap.ContainsKey(e.Column.ColumnName)) return;
                bool taken = false;
                if (!(e.Row.HasVersion(DataRowVersion.Original) && Equals(e.Row[e.Column, DataRowVersion.Original], e.ProposedValue)))
                {
                    Hashtable inputs = new Hashtable();
                    foreach (DictionaryEntry parameter in ParameterMap) inputs[parameter.Value] = e.Row[(string)parameter.Key];
                    Hashtable result = ServiceHost.Execute(connection, Service + ":" + Command, inputs, new[] { ReturnParamName });
                    taken = result != null && Convert.ToInt64(result[ReturnParamName]) > 0;
                }
                e.Row.SetColumnError(e.Column, taken ? e.ProposedValue + " is already on file." : "");
            };
            return true;
        }
    }

    /// <summary>Plain stand-in: attaches the metadata checks to a loaded table; nothing a job returns depends on it.</summary>
    public class MetaDataTableEventValidatorAgent : Agent
    {
        public MetaDataTableEventValidatorAgent() { }

        public MetaDataTableEventValidatorAgent(string sourceTableName, string dataSetName, string dataTableName)
        {
            SourceTableName = sourceTableName;
            DataSetName = dataSetName;
            DataTableName = dataTableName;
        }

        public string DataSetName { get; set; }
        public string DataTableName { get; set; }
        public string SourceTableName { get; set; }

        public override bool Activate(WorkingSetV1 workingSet) => true;
    }

    /// <summary>Refuses a table that holds row errors, with those errors as the reason, so rejected data is never written.</summary>
    public class MetaDataTableValidatorAgent : MetaDataTableEventValidatorAgent
    {
        public MetaDataTableValidatorAgent() { }

        public MetaDataTableValidatorAgent(string sourceTableName, string dataSetName, string dataTableName)
            : base(sourceTableName, dataSetName, dataTableName) { }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            DataTable table = ((DataSet)workingSet.GetValue(DataSetName)).Tables[DataTableName];
            if (table.HasErrors)
                throw new DataException(string.Join(" ", table.GetErrors().SelectMany(row => row.GetColumnsInError().Select(row.GetColumnError))));
            return true;
        }
    }
}
