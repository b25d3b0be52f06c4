// Stand-in for the suite's address book (a host program): it reads companies and their addresses
// from AddressBook.xml in the data folder (a DataSet with tables Company, keyed by ID, and
// Address, keyed by CompanyID), and takes the user and password it is given.
using System.Data;
using System.IO;

namespace Sage.AddressBook
{
    public class AddressBookSession
    {
        readonly DataSet _book = new DataSet("AddressBook");

        public AddressBookSession(string dataFolder, string userId, string password)
        {
            string path = Path.Combine(dataFolder, "AddressBook.xml");
            if (File.Exists(path)) _book.ReadXml(path);
        }

        public DataRow GetCompany(string id) => Find("Company", "ID", id);

        public DataRow GetAddress(string companyId) => Find("Address", "CompanyID", companyId);

        DataRow Find(string table, string key, string value)
        {
            if (!_book.Tables.Contains(table)) return null;
            foreach (DataRow row in _book.Tables[table].Rows)
                if ((row[key] as string) == value) return row;
            return null;
        }
    }
}
