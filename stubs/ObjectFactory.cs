// Stand-ins for the suite's COM servers that the drop-down part reaches through the host's object
// factory (Interop.tsObjectFactory): there is no COM here, so the factory creates the class of this
// assembly whose ProgId fits. The data connection's activation (Interop.tsDataConnection) is a
// plain stand-in; the AR presentation layer's quick-add customer object (a native COM server) looks
// the customer up in the master file it is given and opens no quick-add window.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Interop.ARPresentationLayer;
using Mono.Data.Sqlite;
using Sage.GoldInterop;

namespace Interop.tsObjectFactory
{
    public interface IObjectFactory
    {
        object CreateObject(string progId);
    }

    public class ObjectFactoryClass : IObjectFactory
    {
        public object CreateObject(string progId)
        {
            Type type = typeof(ObjectFactoryClass).Assembly.GetTypes()
                .FirstOrDefault(t => (Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute)) as ProgIdAttribute)?.Value == progId);
            if (type == null) throw new COMException("Class not registered: " + progId);
            return Activator.CreateInstance(type);
        }
    }
}

namespace Interop.tsDataConnection
{
    public interface IConnectionActivate
    {
        void Activate();
        void Deactivate();
    }

    /// <summary>Plain stand-in: the host's data connection needs no activation here.</summary>
    [ProgId("tsDataConnection.ConnectionActivate")]
    public class ConnectionActivateClass : IConnectionActivate
    {
        public void Activate() { }
        public void Deactivate() { }
    }
}

namespace ARPresentationLayer
{
    [ProgId("ARPresentationLayer.CQuickAddCustomer")]
    public class CQuickAddCustomer : ICQuickAddCustomer
    {
        public bool CustomerValidationSuccessful { get; private set; }

        /// <summary>No quick-add window is opened here, so no customer is ever added.</summary>
        public bool CustomerWasAddedSuccessfully => false;

        public void DoValidation(string customerID, uint armFileNum, uint arsFileNum, uint glmFileNum, uint txmFileNum)
        {
            CustomerValidationSuccessful = false;
            string path = tsxCore.FilePath((int)armFileNum);
            if (path == null) return;
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True"))
            {
                connection.Open();
                SqliteCommand command = new SqliteCommand("SELECT COUNT(*) FROM ARM_MASTER_CUSTOMER WHERE CUST = @customerId", connection);
                command.Parameters.AddWithValue("@customerId", customerID);
                CustomerValidationSuccessful = Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }
    }
}
