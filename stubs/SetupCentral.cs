// Stand-in for the suite's Setup Central agents (Sage.Business.CRE.SetupCentral): saved
// configuration (AppSettings.config in the data folder, keyed FILE.UPDATEID.COLUMN), copying GL
// columns into AR tables, read-only columns and default base accounts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Xml;
using Sage.AOF;
using Sage.Data.AOF;

namespace Sage.Business.CRE.SetupCentral
{
    public abstract class CustomFileConfigAgent : Agent
    {
        public string DataSetName { get; set; }
        public string DataTableName { get; set; }
        public string FileAbbreviation { get; set; }
        public string UpdateID { get; set; }
        public string DomainServiceDataSetName { get; set; }
        public string DomainServiceDataTableName { get; set; }

        protected static XmlDocument Load(WorkingSetV1 workingSet, out string path)
        {
            path = Path.Combine(ServiceHost.DataFolder(workingSet), "AppSettings.config");
            XmlDocument settings = new XmlDocument();
            if (File.Exists(path)) settings.Load(path);
            else settings.LoadXml("<appSettings/>");
            return settings;
        }

        protected XmlElement Setting(XmlDocument settings, string column)
        {
            string key = FileAbbreviation + "." + UpdateID + "." + column;
            foreach (XmlElement setting in settings.DocumentElement.SelectNodes("add"))
                if (setting.GetAttribute("key") == key) return setting;
            XmlElement added = settings.CreateElement("add");
            added.SetAttribute("key", key);
            return (XmlElement)settings.DocumentElement.AppendChild(added);
        }
    }

    /// <summary>Builds DataSetName.DataTableName with one row of Columns, from the saved values.</summary>
    public class CustomFileConfigLoaderAgent : CustomFileConfigAgent
    {
        public string SourceTableName { get; set; }
        public List<string> Columns { get; } = new List<string>();

        public override bool Activate(WorkingSetV1 workingSet)
        {
            XmlDocument settings = Load(workingSet, out _);
            DataTable table = new DataTable(DataTableName);
            foreach (string column in Columns) table.Columns.Add(column, typeof(string));
            DataRow row = table.NewRow();
            foreach (string column in Columns)
            {
                XmlElement setting = Setting(settings, column);
                if (setting.HasAttribute("value")) row[column] = setting.GetAttribute("value");
            }
            table.Rows.Add(row);
            table.AcceptChanges();

            GetDataAgent.PutTable(workingSet, DataSetName, table);
            return true;
        }
    }

    /// <summary>Saves the values of DataSetName.DataTableName's row.</summary>
    public class CustomFileConfigUpdaterAgent : CustomFileConfigAgent
    {
        public string DomainServiceName { get; set; }
        public string GetCommand { get; set; }
        public string UpdateCommand { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            XmlDocument settings = Load(workingSet, out string path);
            DataRow row = ((DataSet)workingSet.GetValue(DataSetName)).Tables[DataTableName].Rows[0];
            foreach (DataColumn column in row.Table.Columns)
                Setting(settings, column.ColumnName).SetAttribute("value", Convert.ToString(row[column]));
            settings.Save(path);
            row.Table.AcceptChanges();
            return true;
        }
    }

    /// <summary>Copies the mapped columns of the working-set table SourceDataTableName into the destination table's rows.</summary>
    public class TableColumnFieldPropagateAgent : Agent
    {
        public string SourceDataTableName { get; set; }
        public string DestinationDataSetWorkingSetName { get; set; }
        public string DestinationDataTableName { get; set; }
        public Hashtable ColumnMappingTable { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            DataTable source = workingSet.GetValue(SourceDataTableName) as DataTable;
            if (source == null || source.Rows.Count == 0) return true;
            DataTable destination = ((DataSet)workingSet.GetValue(DestinationDataSetWorkingSetName)).Tables[DestinationDataTableName];
            foreach (DataRow row in destination.Rows)
                foreach (DictionaryEntry map in ColumnMappingTable)
                    row[(string)map.Value] = source.Rows[0][(string)map.Key];
            return true;
        }
    }

    /// <summary>Marks columns read-only in DataSetWorkingSetName's table, or with no data set named, in the working-set table.</summary>
    public class ReadOnlyColumnsAgent : Agent
    {
        public string DataSetWorkingSetName { get; set; }
        public string DataTableName { get; set; }
        public StringCollection ReadOnlyColumns { get; } = new StringCollection();

        public override bool Activate(WorkingSetV1 workingSet)
        {
            DataTable table = string.IsNullOrEmpty(DataSetWorkingSetName)
                ? workingSet.GetValue(DataTableName) as DataTable
                : ((DataSet)workingSet.GetValue(DataSetWorkingSetName)).Tables[DataTableName];
            if (table == null) return true;
            foreach (string column in ReadOnlyColumns) table.Columns[column].ReadOnly = true;
            return true;
        }
    }

    /// <summary>
    /// Fills blank DataTableName columns from the working-set table GLBaseAccountsDataTableName,
    /// whose one row holds the default account under each DataMapper key.
    /// </summary>
    public class PrefillHeaderBaseAccountsAgent : Agent
    {
        public Hashtable DataMapper { get; set; }
        public string DataSetName { get; set; }
        public string DataTableName { get; set; }
        public string DataViewName { get; set; }
        public string GLBaseAccountsDataTableName { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            DataTable accounts = (DataTable)workingSet.GetValue(GLBaseAccountsDataTableName);
            foreach (DataRow row in ((DataSet)workingSet.GetValue(DataSetName)).Tables[DataTableName].Rows)
                foreach (DictionaryEntry map in DataMapper)
                    if (accounts.Columns.Contains((string)map.Key) && string.IsNullOrEmpty(Convert.ToString(row[(string)map.Value])))
                        row[(string)map.Value] = accounts.Rows[0][(string)map.Key];
            return true;
        }
    }
}
