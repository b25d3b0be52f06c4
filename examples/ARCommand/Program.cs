// The host's part for the AR entity service, on the console:
//   mono ARCommand.exe DATAFOLDER COMMAND[,COMMAND...] [name=value ...]
// starts the core on the folder, registers AR_Entity_Commands and runs the commands in order over
// one working set seeded with the name=value inputs, then prints what the working set holds.
// After each command, Table.Column=value sets a column on the first row of ARData's table (a new
// row when it has none) and Table+Column=value on a row it adds, so that an update can follow.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.AOF;
using Sage.Business.CRE.AccountsReceivable;
using Sage.GoldInterop;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: ARCommand.exe DATAFOLDER COMMAND[,COMMAND...] [name=value ...]");
            return 2;
        }
        tsxCore.Initialize(args[0], "", "");
        ServiceHost.Register("AR_Entity_Commands", new ARAgentFactory());

        WorkingSetV1 workingSet = new WorkingSetV1();
        List<string> edits = new List<string>();
        foreach (string input in args.Skip(2))
        {
            string name = input.Substring(0, input.IndexOf('='));
            if (name.Contains('.') || name.Contains('+')) edits.Add(input);
            else workingSet.SetValue(name, input.Substring(name.Length + 1));
        }

        foreach (string command in args[1].Split(','))
        {
            bool ok;
            try
            {
                ok = ServiceHost.Run(tsxCore.DataFolder, "AR_Entity_Commands:" + command, workingSet);
                Console.WriteLine(command + (ok ? ": done" : ": failed"));
                if (ok) Edit(workingSet, edits);
            }
            catch (Exception e) when (e is ArgumentException || e is DataException)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            if (!ok) return 1;
        }

        foreach (string name in workingSet.Names.Cast<string>().OrderBy(n => n))
        {
            object value = workingSet.GetValue(name);
            if (value is DataSet dataSet)
                foreach (DataTable table in dataSet.Tables) Print(name + "." + table.TableName, table);
            else if (value is DataTable table) Print(name, table);
            else if (name != ServiceHost.ConnectionName) Console.WriteLine(name + " = " + value);
        }
        return 0;
    }

    static void Edit(WorkingSetV1 workingSet, List<string> edits)
    {
        DataSet arData = workingSet.GetValue("ARData") as DataSet;
        Dictionary<string, DataRow> added = new Dictionary<string, DataRow>();
        foreach (string edit in edits.ToList())
        {
            int separator = edit.IndexOfAny(new[] { '.', '+' }), equals = edit.IndexOf('=');
            string tableName = edit.Substring(0, separator), column = edit.Substring(separator + 1, equals - separator - 1);
            if (arData == null || !arData.Tables.Contains(tableName)) continue;
            DataTable table = arData.Tables[tableName];
            bool newRow = edit[separator] == '+' || table.Rows.Count == 0;
            DataRow row = newRow ? (added.ContainsKey(tableName) ? added[tableName] : added[tableName] = table.NewRow()) : table.Rows[0];
            string text = edit.Substring(equals + 1);
            row[column] = text.Length == 0 ? DBNull.Value : text;
            edits.Remove(edit);
        }
        foreach (DataRow row in added.Values) row.Table.Rows.Add(row);
    }

    static void Print(string name, DataTable table)
    {
        Console.WriteLine(name + ": " + table.Rows.Count + " row(s)");
        foreach (DataRow row in table.Rows)
            Console.WriteLine("  " + string.Join("; ", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + row[c])));
    }
}
