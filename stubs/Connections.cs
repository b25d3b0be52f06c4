// Stand-ins for the suite's connection and entity-service helpers used by the drop-down part
// (Sage.Data.CRE, Sage.Business.AOF) and its plain code formatter (Sage.Business.CRE).
// A connection is the data folder the core was started on.
using System.Collections;
using Sage.AOF;
using Sage.GoldInterop;

namespace Sage.Data.CRE
{
    public static class CurrentConnectionInfo
    {
        public static string GetAccountingInfo() => tsxCore.DataFolder;
    }

    /// <summary>Opens data files through the core's open call; 0 stands for a file that did not open.</summary>
    public class FileOpenerUtility
    {
        public short OpenDataFile(string name, string extension) =>
            tsxCore.OpenFile(name, extension, out int fileNum) == 0 ? (short)fileNum : (short)0;

        public void CloseDataFile(short fileNum) => tsxCore.CloseFile(fileNum);
    }
}

namespace Sage.Business.AOF
{
    public class EntityService
    {
        readonly string _connection;

        public EntityService(string connection) { _connection = connection; }

        public Hashtable ExecuteAndReturn(string command, string[] returnNames) =>
            ServiceHost.Execute(_connection, command, null, returnNames);
    }
}

namespace Sage.Business.CRE
{
    /// <summary>
    /// Plain formatter: codes are kept trimmed and in upper case, so unformatting and formatting
    /// any table's column both give that form.
    /// </summary>
    public class FormattingService
    {
        public string UnformatText(string tableName, string columnName, string text) => text?.Trim().ToUpperInvariant();

        public string FormatText(string tableName, string columnName, string text) => text?.Trim().ToUpperInvariant();
    }
}
