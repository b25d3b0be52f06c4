/*
 * Drives the customer setup page end to end inside a real window. Show builds a working set the
 * way the wizard does, adds the page and runs its activation steps. The tests then read and edit
 * the bound grid, and check what reached the folder through the commands. In live mode the page
 * loads customers and saves them on forward deactivation; in preview mode, or with no mode set, it
 * binds nothing. The tax column depends on the folder's using-tax setting.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Sage.AOF;
using Sage.Business.CRE;
using Sage.UI.AppShell;
using Sage.Windows.Forms;
using Sage.Windows.Forms.CRE.AccountsReceivable.SetupWizard;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace AR.Tests
{
    public class CustomerPageTests
    {
        /// <summary>Shows the page in a window and runs its steps, as the setup wizard does.</summary>
        static CustomerPage Show(ARFolder ar, bool? previewMode, Form window)
        {
            var shell = new AppShell("{wizard}");
            shell.SetSetting("UserID", "ann");
            shell.SetSetting("Password", "pw");
            var workingSet = new WorkingSetV1();
            // A null mode leaves PreviewMode out of the working set entirely, which is a separate
            // case from false.
            if (previewMode != null) workingSet.SetValue("PreviewMode", previewMode.Value);
            workingSet.SetValue(ServiceHost.ConnectionName, ar.Folder.Path);
            // TextService loads its XML file as soon as it is constructed, so the resource file
            // must sit in the test output folder.
            workingSet.SetValue("TextService", new TextService(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AR_TextResources.xml")));
            workingSet.SetValue("AppShell", shell);

            var page = new CustomerPage(workingSet) { Dock = DockStyle.Fill };
            window.Controls.Add(page);
            // The window is shown before the steps run, so the page's controls exist when they
            // bind. DoEvents then processes the messages still pending before the grid is
            // inspected.
            window.Show();
            page.OnOneTimePreActivate();
            page.OnOneTimeInitialization();
            Application.DoEvents();
            return page;
        }

        /// <summary>
        /// Single requires exactly one grid that is a direct child of the page; a grid nested
        /// deeper would not be found.
        /// </summary>
        static GridDataBoundGrid Grid(CustomerPage page) => page.Controls.OfType<GridDataBoundGrid>().Single();

        /// <summary>
        /// Reads the list back through the command rather than through the grid, formatting each
        /// row as its ID, a space and its name.
        /// </summary>
        static string[] Customers(ARFolder ar) =>
            ((DataTable)ar.Call("GetARCustomers", null, "ARCustomers")["ARCustomers"]).Rows.Cast<DataRow>().Select(r => r["CUST"] + " " + r["CNAME"]).ToArray();

        /// <summary>The user's Delete key on the selected rows, as the grid handles it.</summary>
        static void PressDelete(GridDataBoundGrid grid, params int[] rows)
        {
            grid.ClearSelection();
            foreach (int row in rows) grid.Rows[row].Selected = true;
            // ProcessDataGridViewKey is non-public, so it is called by reflection. This makes the
            // delete go through the grid's own Delete handling instead of removing the rows
            // directly.
            typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
        }

        [Fact]
        public void LiveModeLoadsTheCustomersAndSavesEditsAndDeletionsWhenLeft()
        {
            using (var ar = new ARFolder("CreateARM"))
            using (var window = new Form())
            {
                ar.AddCustomer("C100", "Acme");
                ar.AddCustomer("C300", "Gone");
                CustomerPage page = Show(ar, false, window);
                GridDataBoundGrid grid = Grid(page);
                DataTable customers = (DataTable)grid.DataSource;

                Assert.Equal("Acme", grid.Rows[0].Cells["CNAME"].Value);
                grid.Rows[0].Selected = true;
                // GetClipboardContent yields text only while the grid's copy is enabled, which the
                // cut/copy/paste agent turns off unless copy is IfReadWrite and the grid is
                // writable.
                Assert.Contains("C100\tAcme", grid.GetClipboardContent().GetText());
                Assert.False(string.IsNullOrEmpty(page.Description));
                customers.Rows[0]["CNAME"] = "Acme Ltd";
                customers.Rows.Add("C200", "Beta");
                // Typing an existing ID in lower case into a new row flags the cell straight away,
                // which shows that the duplicate check ignores case.
                DataGridViewCell typed = grid.Rows[grid.Rows.Add()].Cells["CUST"];
                typed.Value = "c100";
                Assert.Equal("c100 is already on file.", typed.ErrorText);
                // Row 1 and the flagged row are deleted; the expected list afterwards holds only
                // C100 and C200, so C300 and the duplicate never reach the folder.
                PressDelete(grid, 1, typed.RowIndex);

                // Saving happens on forward deactivation, and the page hides itself as part of it.
                Assert.True(page.OnElementDeactivate(ElementDeactivationDirection.Forward));
                Assert.False(page.Visible);
                Assert.Equal(new[] { "C100 Acme Ltd", "C200 Beta" }, Customers(ar));
            }
        }

        [Theory]
        [InlineData(0, false)]
        [InlineData(1, true)]
        public void TaxColumnShowsOnlyWhenTaxesAreUsed(int usingTax, bool shown)
        {
            using (var ar = new ARFolder("CreateARM"))
            using (var window = new Form())
            {
                DataSet settings = ar.Get("GetARSettings");
                settings.Tables["ARSettings"].Rows[0]["SUSETAX"] = usingTax;
                Assert.True(ar.Update("UpdateARSettings", settings));
                // The stored flag comes back as a long, whatever integer was written.
                Assert.Equal((long)usingTax, ar.Call("GetARSettingsUsingTax", null, "ARSettingsUsingTax")["ARSettingsUsingTax"]);

                // The CTXGR column is added to the grid only when the folder uses taxes.
                Assert.Equal(shown, Grid(Show(ar, false, window)).Columns.Contains("CTXGR"));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(null)]
        public void PreviewModeLoadsNothing(bool? previewMode)
        {
            using (var ar = new ARFolder("CreateARM"))
            using (var window = new Form())
            {
                CustomerPage page = Show(ar, previewMode, window);

                // Nothing is bound and no ARData is put into the working set, so leaving the page
                // has nothing to save.
                Assert.Null(Grid(page).DataSource);
                Assert.False(page.WorkingSetReference().Contains("ARData"));
                Assert.True(page.OnElementDeactivate(ElementDeactivationDirection.Forward));
            }
        }
    }
}
