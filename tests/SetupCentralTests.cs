/*
 * Exercises the setup commands whose settings meet the GL module: GL accounts, accounting periods
 * and intercompany accounts. Each is loaded with a Get command and saved with an Update command.
 * GL tables go into the inputs keyed by their table names. Most cases run both with a master file
 * and without one, where settings are kept in a configuration file instead. Further cases cover
 * locking when current transactions exist, prefilling blank accounts from GL base accounts, and
 * the explicit read-only pipelines.
 */
using System.Collections;
using System.Data;
using Sage.CRE.GeneralLedger.Public;
using Sage.Business.CRE.AccountsReceivable;
using Xunit;

namespace AR.Tests
{
    public class SetupCentralTests
    {
        /// <summary>A GL module table of one row, as the GL module leaves it in the working set.</summary>
        static DataTable GLTable(string name, params string[] columnsAndValues)
        {
            DataTable table = new DataTable(name);
            // Arguments alternate between column name and value. Even indexes name the columns,
            // and each odd one fills the single row at pair index i / 2. For example, ("T", "A",
            // "1", "B", "2") gives columns A and B and one row holding 1 and 2. The columns are
            // strings, since no type is given.
            for (int i = 0; i < columnsAndValues.Length; i += 2) table.Columns.Add(columnsAndValues[i]);
            DataRow row = table.NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2) row[i / 2] = columnsAndValues[i + 1];
            table.Rows.Add(row);
            return table;
        }

        static DataSet Get(ARFolder ar, string command, params DataTable[] glTables)
        {
            Hashtable inputs = new Hashtable();
            // Each GL table is added under its own table name, which is the key the commands look
            // it up by.
            foreach (DataTable table in glTables) inputs[table.TableName] = table;
            return (DataSet)ar.Call(command, inputs, "ARData")["ARData"];
        }

        static DataTable Periods() => GLTable(GLServiceConstants.AccountingPeriodTableName, GLServiceConstants.FiscalYearEnd, "2026-12-31");

        static DataTable Intercompany() => GLTable(GLServiceConstants.IntercompanyAccountsTableName,
            GLServiceConstants.IntercompanyPayableBaseAccount, "2100", GLServiceConstants.IntercompanyReceivableBaseAccount, "1300");

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void GLAccountsLoadAndSaveFromFileOrConfiguration(bool withMasterFile)
        {
            // Without CreateARM there is no master file, so the settings are read from and written
            // to configuration.
            using (var ar = withMasterFile ? new ARFolder("CreateARM") : new ARFolder())
            {
                DataSet arData = Get(ar, "GetARGLAccounts");
                DataRow accounts = arData.Tables["ARGLAccounts"].Rows[0];
                // The default finance charge setting is supplied even when there is no master
                // file.
                Assert.Equal(ARMSettingsInitializerAgent.DefaultFinanceChargeSetting, accounts["SFCS"]);
                accounts["SARACT"] = "1200";

                Assert.True(ar.Update("UpdateARGLAccounts", arData));
                Assert.Equal("1200", Get(ar, "GetARGLAccounts").Tables["ARGLAccounts"].Rows[0]["SARACT"]);
                // AppSettings.config appears only in the case without a master file, which shows
                // where the save went.
                Assert.Equal(!withMasterFile, System.IO.File.Exists(System.IO.Path.Combine(ar.Folder.Path, "AppSettings.config")));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AccountingPeriodsTakeTheGLYearEndAndSave(bool withMasterFile)
        {
            using (var ar = withMasterFile ? new ARFolder("CreateARM") : new ARFolder())
            {
                DataSet saved = Get(ar, "GetARAccountingPeriods");
                saved.Tables["ARAccountingPeriods"].Rows[0]["SYED"] = "2025-06-30";
                Assert.True(ar.Update("UpdateARAccountingPeriods", saved));
                Assert.Equal("2025-06-30", Get(ar, "GetARAccountingPeriods").Tables["ARAccountingPeriods"].Rows[0]["SYED"]);

                // Passing the GL periods table makes the load take the GL fiscal year end in place
                // of the value saved just before.
                DataTable glPeriods = Periods();
                DataTable periods = Get(ar, "GetARAccountingPeriods", glPeriods).Tables["ARAccountingPeriods"];
                Assert.Equal("2026-12-31", periods.Rows[0]["SYED"]);
                // With no current transactions, neither the AR column nor the GL column is locked.
                Assert.False(periods.Columns["SYED"].ReadOnly);
                Assert.False(glPeriods.Columns[GLServiceConstants.FiscalYearEnd].ReadOnly);
            }
        }

        [Fact]
        public void AccountingPeriodsTurnReadOnlyOnlyWhenCurrentTransactionsExist()
        {
            using (var ar = new ARFolder("CreateARM"))
            {
                // A current.ART file in the folder is enough to lock both the AR year end and the
                // GL fiscal year end column.
                ar.Folder.Touch("current.ART");
                DataTable glPeriods = Periods();
                DataTable periods = Get(ar, "GetARAccountingPeriods", glPeriods).Tables["ARAccountingPeriods"];

                Assert.True(periods.Columns["SYED"].ReadOnly);
                Assert.True(glPeriods.Columns[GLServiceConstants.FiscalYearEnd].ReadOnly);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void IntercompanyAccountsLoadWithTheGLBaseAccounts(bool withMasterFile)
        {
            using (var ar = withMasterFile ? new ARFolder("CreateARM") : new ARFolder())
            {
                DataTable glAccounts = Intercompany();
                DataSet arData = Get(ar, "GetARIntercompanyAccounts", glAccounts);
                DataRow accounts = arData.Tables["ARIntercompanyAccounts"].Rows[0];

                // With a master file, the GL base account column is locked and the AR accounts
                // stay blank. Without one, the AR accounts take 2100 and 1300 from the GL table.
                Assert.Equal(withMasterFile, glAccounts.Columns[GLServiceConstants.IntercompanyPayableBaseAccount].ReadOnly);
                Assert.Equal(withMasterFile ? "" : "2100", accounts["STOACT"].ToString());
                Assert.Equal(withMasterFile ? "" : "1300", accounts["SFRMACT"].ToString());

                accounts["STOACT"] = "2150";
                Assert.True(ar.Update("UpdateARIntercompanyAccounts", arData));
                // From configuration, the GL base account is propagated over the saved one.
                Assert.Equal(withMasterFile ? "2150" : "2100", Get(ar, "GetARIntercompanyAccounts", Intercompany()).Tables["ARIntercompanyAccounts"].Rows[0]["STOACT"]);
            }
        }

        [Fact]
        public void PrefillFillsOnlyBlankAccountsFromTheGLBaseAccounts()
        {
            using (var ar = new ARFolder())
            {
                DataSet arData = Get(ar, "GetARGLAccounts");
                // SBDACT already holds 6000, so the prefill must leave it alone. SARACT is blank
                // and takes 1200, while the 6100 from ARBadDebt goes unused.
                arData.Tables["ARGLAccounts"].Rows[0]["SBDACT"] = "6000";
                DataTable baseAccounts = GLTable("GLBaseAccounts", "ARAccountsReceivable", "1200", "ARBadDebt", "6100");

                DataRow accounts = ((DataSet)ar.Call("PrefillARGLAccountsFromConfiguration",
                    new Hashtable { { "ARData", arData }, { "GLBaseAccounts", baseAccounts } }, "ARData")["ARData"]).Tables["ARGLAccounts"].Rows[0];

                Assert.Equal(("1200", "6000"), (accounts["SARACT"], accounts["SBDACT"]));
            }
        }

        [Fact]
        public void ReadOnlyPipelinesLockBothSides()
        {
            using (var ar = new ARFolder("CreateARM"))
            {
                DataTable glPeriods = Periods(), glAccounts = Intercompany();
                DataSet arData = Get(ar, "GetARAccountingPeriods");
                // Merge puts both AR tables into one ARData, so a single set of inputs serves both
                // read-only commands.
                arData.Merge(Get(ar, "GetARIntercompanyAccounts", Intercompany()));
                var inputs = new Hashtable { { "ARData", arData }, { glPeriods.TableName, glPeriods }, { glAccounts.TableName, glAccounts } };

                // Each read-only command locks the AR column and its matching GL column together.
                Assert.NotNull(ar.Call("ReadOnlyARAccountingPeriods", inputs));
                Assert.NotNull(ar.Call("ReadOnlyARIntercompanyAccounts", inputs));
                Assert.True(arData.Tables["ARAccountingPeriods"].Columns["SYED"].ReadOnly);
                Assert.True(glPeriods.Columns[GLServiceConstants.FiscalYearEnd].ReadOnly);
                Assert.True(arData.Tables["ARIntercompanyAccounts"].Columns["SFRMACT"].ReadOnly);
                Assert.True(glAccounts.Columns[GLServiceConstants.IntercompanyReceivableBaseAccount].ReadOnly);
            }
        }
    }
}
