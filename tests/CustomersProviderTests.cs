/*
 * Checks the customer lookup provider against a temporary folder. It covers the grid list with its
 * headings and widths, and a requery that raises its event. It also covers formatting typed IDs
 * into their stored form and validation through a combo box, and checks that the application image
 * loads.
 */
using System.ComponentModel;
using System.Data;
using System.Linq;
using Sage.Windows.Forms.CRE.AccountsReceivable;
using Sage.Windows.Forms.CRE.Controls;
using Xunit;

namespace AR.Tests
{
    public class CustomersProviderTests
    {
        [Fact]
        public void ProviderListsTheFoldersCustomersAndRequeries()
        {
            using (var ar = new ARFolder("CreateARM", "CreateARS"))
            using (var provider = DataProviders.CustomersDataProvider)
            {
                ar.AddCustomer("C100", "Acme");
                DataTable list = provider.GridDataSource;
                // The count check ties the headings one-to-one to the columns of the list.
                Assert.Equal(new[] { "[300I]", "Name", "Type" }, provider.ColumnHeadings.Cast<string>());
                Assert.Equal(list.Columns.Count, provider.ColumnHeadings.Count);
                Assert.Equal("C100", list.Rows.Cast<DataRow>().Single()["CUST"]);
                // Default widths are 10 for CUST and 35 for CNAME, and CNAME is capped at 50.
                Assert.Equal((10, 35, 50), (provider.GetDefaultColumnWidth("CUST"), provider.GetDefaultColumnWidth("CNAME"), provider.GetMaxColumnWidth("CNAME")));

                bool requeried = false;
                provider.DataSourceRequeried += (s, e) => requeried = true;
                ar.AddCustomer("C200", "Beta");
                // Requery raises DataSourceRequeried, and GridDataSource is read anew afterwards
                // so that it holds both customers.
                provider.Requery();
                Assert.True(requeried);
                Assert.Equal(2, provider.GridDataSource.Rows.Count);
            }
        }

        [Fact]
        public void FormatGivesTheStoredForm()
        {
            // Format trims the spaces and upper-cases the ID, giving "C100" from " c100 ". No
            // customer needs to exist for this.
            using (new ARFolder("CreateARM"))
            using (var provider = DataProviders.CustomersDataProvider)
                Assert.Equal("C100", provider.Format(" c100 "));
        }

        [Fact]
        public void ValidateCancelsUnknownCustomersAndFormatsKnownOnesWhateverTheirCase()
        {
            using (var ar = new ARFolder("CreateARM", "CreateARS"))
            {
                // The customer is stored in lower case, so validation has to match it without
                // regard to case.
                ar.AddCustomer("c100", "Acme");
                using (var provider = DataProviders.CustomersDataProvider)
                using (var combo = new ComboBoxExt1 { DataProvider = provider })
                {
                    // An ID not on file sets Cancel on the validating event.
                    combo.SavedValue = "zz9";
                    var unknown = new CancelEventArgs();
                    provider.Validate(combo, unknown);
                    Assert.True(unknown.Cancel);

                    combo.SavedValue = " c100";
                    var known = new CancelEventArgs();
                    provider.Validate(combo, known);
                    Assert.False(known.Cancel);
                    // A known ID is rewritten in the combo to its formatted form: " c100" becomes
                    // "C100".
                    Assert.Equal("C100", combo.SavedValue);
                }
            }
        }

        [Fact]
        public void ApplicationImageLoads()
        {
            using (var image = PresentationElements.ApplicationImage)
                Assert.True(image.Width > 0);
        }
    }
}
