/*
 * Runs the AR entity commands directly through the service host against temporary folders, with no
 * window involved. It covers file creation and its side effects: default settings, subscriptions
 * and posted events. It also covers listing and counting customers with address book
 * synchronization, and the rejection of duplicate IDs with the reason written to standard error.
 * The using-tax flag and invoice balance and existence queries are checked too. The transactions
 * table for those queries is written directly with SQLite. Finally, the factory gives null for an
 * unknown command name.
 */
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Sage.AOF;
using Sage.Business.CRE.AccountsReceivable;
using Xunit;

namespace AR.Tests
{
    public class EntityServiceTests
    {
        [Fact]
        public void CreatingTheFilesInitializesSettingsAndSubscribes()
        {
            using (var ar = new ARFolder())
            {
                // Subscriptions and board messages are global and build up across tests, so counts
                // are taken first and only the entries added after them are checked.
                int subscriptions = SubscriberService.Subscriptions.Count;
                int events = MessageBoard.Messages("EVENT").Count;

                Assert.NotNull(ar.Call("CreateARM"));
                Assert.NotNull(ar.Call("CreateARS"));
                Assert.NotNull(ar.Call("CreateARV"));

                foreach (string file in new[] { "master.ARM", "standard.ARS", "view.ARV" })
                    Assert.True(File.Exists(Path.Combine(ar.Folder.Path, file)), file);
                DataTable settings = ar.Get("GetARSettings").Tables["ARSettings"];
                // Creating the files leaves exactly one settings row, and that row holds the
                // default finance charge setting.
                Assert.Equal(ARMSettingsInitializerAgent.DefaultFinanceChargeSetting, Assert.Single(settings.Rows.Cast<DataRow>())["SFCS"]);
                var added = SubscriberService.Subscriptions.Skip(subscriptions).ToList();
                // The three create commands together add six subscriptions; only the class ID of
                // the first is checked.
                Assert.Equal(6, added.Count);
                Assert.Equal("{BC03BDAB-6699-49F7-92A1-4592A62DC520}", added[0]["ClassID"]);
                // Each EVENT message carries its event name between the first two single quotes,
                // and Split('\'')[1] picks it out. The three names are therefore compared in
                // posting order.
                Assert.Equal(new[] { "FileIO.WriteHeader.ARM", "TaskInfo.Changed.AR.PVIEW", "TaskInfo.Changed.AR.MVIEW" },
                    MessageBoard.Messages("EVENT").Skip(events).Select(m => m.Split('\'')[1]));
            }
        }

        [Fact]
        public void CustomersAreListedCountedAndSynchronizedWithTheAddressBook()
        {
            using (var ar = new ARFolder("CreateARM"))
            {
                // The address book is written before the customers are added, so C100, linked to
                // company AB1, takes its name, phone and city from the book.
                File.WriteAllText(Path.Combine(ar.Folder.Path, "AddressBook.xml"),
                    "<AddressBook><Company><ID>AB1</ID><Name>Acme Ltd</Name><PrimaryPhone>555</PrimaryPhone></Company>" +
                    "<Address><CompanyID>AB1</CompanyID><City>Leeds</City></Address></AddressBook>");
                Assert.True(ar.AddCustomer("C200", "Beta"));
                Assert.True(ar.AddCustomer("C100", "Acme", "AB1"));

                DataTable list = (DataTable)ar.Call("GetARCustomers", null, "ARCustomers")["ARCustomers"];
                Assert.Equal(new[] { "CUST", "CNAME", "CTYPEA" }, list.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                // The list comes back in ID order, even though C200 was added first.
                Assert.Equal(new[] { "C100", "C200" }, list.Rows.Cast<DataRow>().Select(r => r["CUST"]));
                // The count arrives as a long, keyed by the @customerId parameter.
                Assert.Equal(1L, ar.Call("ARCustomersCountForCustomerId", new Hashtable { { "@customerId", "C100" } }, "CustomersCount")["CustomersCount"]);

                DataRow acme = ar.Get("GetARAllCustomers").Tables["ARCustomers"].Rows[0];
                // The stored name is "Acme Ltd" from the book, not the "Acme" that was passed in.
                Assert.Equal(("Acme Ltd", "555", "Leeds"), (acme["CNAME"], acme["CPHONE"], acme["CCITY"]));
            }
        }

        /// <summary>
        /// The lower-case case shows that the duplicate check ignores case on the server side as
        /// well.
        /// </summary>
        [Theory]
        [InlineData("C100")]
        [InlineData("c100")]
        public void DuplicateCustomerIsFlaggedAndNotWrittenWithTheReason(string id)
        {
            using (var ar = new ARFolder("CreateARM"))
            using (var errors = new StringWriter())
            {
                Assert.True(ar.AddCustomer("C100", "Acme"));
                DataSet arData = ar.Get("GetARAllCustomers");
                DataRow duplicate = arData.Tables["ARCustomers"].NewRow();
                duplicate["CUST"] = id;
                arData.Tables["ARCustomers"].Rows.Add(duplicate);
                arData.Tables["ARCustomers"].Rows[0]["CNAME"] = "Renamed";

                // The row is flagged as soon as it is added to the table, before any update is
                // attempted.
                Assert.True(duplicate.HasErrors);
                TextWriter console = System.Console.Error;
                // The reason goes to standard error, which is redirected into a StringWriter. The
                // finally block restores the real stream, so later tests write to it normally.
                System.Console.SetError(errors);
                try { Assert.False(ar.Update("UpdateARAllCustomers", arData)); }
                finally { System.Console.SetError(console); }
                Assert.Contains("UpdateARAllCustomers: " + id + " is already on file.", errors.ToString());
                // The whole update is rejected: the rename of row 0 made in the same data set is
                // not written either.
                Assert.Equal("Acme", ar.Get("GetARAllCustomers").Tables["ARCustomers"].Rows[0]["CNAME"]);
            }
        }

        [Fact]
        public void SettingsUpdateSetsTheUsingTaxFlag()
        {
            using (var ar = new ARFolder("CreateARM"))
            {
                Assert.Equal(0L, ar.Call("GetARSettingsUsingTax", null, "ARSettingsUsingTax")["ARSettingsUsingTax"]);
                DataSet arData = ar.Get("GetARSettings");
                arData.Tables["ARSettings"].Rows[0]["SUSETAX"] = 1;

                Assert.True(ar.Update("UpdateARSettings", arData));
                Assert.Equal(1L, ar.Call("GetARSettingsUsingTax", null, "ARSettingsUsingTax")["ARSettingsUsingTax"]);
            }
        }

        [Fact]
        public void InvoiceBalanceAndExistenceComeFromCurrentTransactions()
        {
            using (var ar = new ARFolder())
            {
                // The test creates current.ART itself as a SQLite database with the transactions
                // table, since no command here creates it.
                using (var db = new SqliteConnection("Data Source=" + Path.Combine(ar.Folder.Path, "current.ART")))
                {
                    db.Open();
                    new SqliteCommand("CREATE TABLE ART_CURRENT_TRANSACTION (TCUST TEXT, TINV TEXT, TAMT REAL);" +
                        "INSERT INTO ART_CURRENT_TRANSACTION VALUES ('C1', 'I1', 100), ('C1', 'I1', -40), ('C1', 'I2', 7)", db).ExecuteNonQuery();
                }
                var invoice = new Hashtable { { "@customerId", "C1" }, { "@invoice", "I1" } };

                // The balance is the sum of TAMT for the customer and invoice: 100 + (-40) = 60.
                // The 7 on I2 is left out.
                Assert.Equal(60.0, ar.Call("GetARInvoiceOutstandingBalance", invoice, "ARInvoiceOutstandingBalance")["ARInvoiceOutstandingBalance"]);
                // Existence is a count of matching rows: I1 has two, and an invoice not on file
                // has zero.
                Assert.Equal(2L, ar.Call("GetARInvoiceExists", invoice, "ARInvoiceCount")["ARInvoiceCount"]);
                invoice["@invoice"] = "I9";
                Assert.Equal(0L, ar.Call("GetARInvoiceExists", invoice, "ARInvoiceCount")["ARInvoiceCount"]);
            }
        }

        [Fact]
        public void UnknownNameGivesNull()
        {
            Assert.Null(new ARAgentFactory().GetAgent("GetARNothing"));
        }
    }
}
