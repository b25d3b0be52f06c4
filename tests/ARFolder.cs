/*
 * Gives each test a fresh temporary data folder, starts the core on it and registers the AR
 * command factory, so that commands run against that folder through the service host. Get and
 * Update carry an "ARData" data set out of and back into named commands. AddCustomer combines
 * them: it reads the full customer set, adds one row and writes the set back. Disposing the
 * fixture removes the folder.
 */
using System.Collections;
using System.Data;
using Sage.AOF;
using Sage.Business.CRE.AccountsReceivable;
using Sage.GoldInterop;

namespace AR.Tests
{
    /// <summary>A data folder the core is started on, with AR_Entity_Commands registered as the host does.</summary>
    public sealed class ARFolder : System.IDisposable
    {
        public readonly TempFolder Folder;

        public ARFolder(params string[] create)
        {
            Folder = new TempFolder();
            tsxCore.Initialize(Folder.Path, "ann", "pw");
            // Command strings in Call carry this same prefix, so they are dispatched to this
            // factory.
            ServiceHost.Register("AR_Entity_Commands", new ARAgentFactory());
            // Each constructor argument runs as a command, in the order given, before the test
            // body starts; for example, CreateARM sets up the master file.
            foreach (string command in create) Call(command);
        }

        public Hashtable Call(string command, Hashtable inputs = null, params string[] returns) =>
            ServiceHost.Execute(Folder.Path, "AR_Entity_Commands:" + command, inputs, returns);

        public DataSet Get(string command) => (DataSet)Call(command, null, "ARData")["ARData"];

        /// <summary>
        /// Success means Execute returned a result table; a rejected update, such as one with a
        /// duplicate customer, gives null and so false.
        /// </summary>
        public bool Update(string command, DataSet arData) => Call(command, new Hashtable { { "ARData", arData } }) != null;

        /// <summary>Adds a customer through the customer pipelines.</summary>
        public bool AddCustomer(string id, string name, string companyId = null)
        {
            DataSet arData = Get("GetARAllCustomers");
            DataRow row = arData.Tables["ARCustomers"].NewRow();
            row["CUST"] = id;
            row["CNAME"] = name;
            row["CCOMPID"] = companyId;
            arData.Tables["ARCustomers"].Rows.Add(row);
            return Update("UpdateARAllCustomers", arData);
        }

        public void Dispose() => Folder.Dispose();
    }
}
