/*
 * Copies fields from the address book into customer rows. For each row of the table named by
 * DataSetName and DataTableName, it looks up the company whose ID is in the row's ID column. It
 * copies the mapped company fields and, when an address for that company exists, the mapped
 * address fields. Rows whose ID matches no company are left unchanged.
 */
using System.Collections;
using System.Data;

using Sage.AOF;
using Sage.AddressBook;

namespace Sage.Business.CRE.AccountsReceivable
{
    /// <summary>
    /// Signs in to the address book with the user and password in the working set and copies the
    /// mapped entity and address fields into each customer row whose company ID names a company
    /// there.
    /// </summary>
    public class SynchronizeARABCustomersAgent : Agent
    {
        public const string UserIDWorkingSetName = "UserID";
        public const string PasswordWorkingSetName = "Password";

        public string DataSetName { get; set; }
        public string DataTableName { get; set; }
        public Hashtable ABEntityToARCustomerMap { get; set; }
        public Hashtable ABAddressToARCustomerMap { get; set; }

        public override bool Activate(WorkingSetV1 workingSet)
        {
            AddressBookSession addressBook = new AddressBookSession(ServiceHost.DataFolder(workingSet),
                (string)workingSet.GetValue(UserIDWorkingSetName), (string)workingSet.GetValue(PasswordWorkingSetName));
            // The value ABEntityToARCustomerMap holds under the key "ID" is the name of the
            // customer column that holds the company ID, so that key must be present.
            string idColumn = (string)ABEntityToARCustomerMap["ID"];

            foreach (DataRow customer in ((DataSet)workingSet.GetValue(DataSetName)).Tables[DataTableName].Rows)
            {
                // The as cast gives null when the column holds DBNull or a value that is not a
                // string.
                string companyId = customer[idColumn] as string;
                DataRow company = addressBook.GetCompany(companyId);
                if (company == null)
                {
                    continue;
                }
                Copy(company, ABEntityToARCustomerMap, customer);

                DataRow address = addressBook.GetAddress(companyId);
                if (address != null)
                {
                    Copy(address, ABAddressToARCustomerMap, customer);
                }
            }
            return true;
        }

        private static void Copy(DataRow source, Hashtable fieldMap, DataRow customer)
        {
            foreach (DictionaryEntry field in fieldMap)
            {
                // Map keys are source column names and map values are customer column names. A key
                // the source table lacks is skipped; for example, a Name→CUSTNAME entry copies
                // only when the company table has a Name column.
                if (source.Table.Columns.Contains((string)field.Key))
                {
                    customer[(string)field.Value] = source[(string)field.Key];
                }
            }
        }
    }
}
