/*
 * Hands out ready-configured data providers. Each read of CustomersDataProvider builds a new
 * provider, so callers never share one cached table. The provider is set up with three headings,
 * the AR customers entity command, CUST as its value column and the customer master table for
 * formatting.
 */
using Sage.Windows.Forms.CRE.AccountsReceivable;
using Sage.Windows.Forms.SyncfusionExtensions;

namespace Sage.Windows.Forms.CRE.AccountsReceivable
{
	/// <summary>
	/// provides a set of common data provider objects
	/// </summary>
	public sealed class DataProviders
	{
        /// <summary>
        /// customers datasource
        /// </summary>
        public static CustomerComboDropGridDataProvider CustomersDataProvider
        {
            get
            {
                CustomerComboDropGridDataProvider dataProvider = new CustomerComboDropGridDataProvider();
                dataProvider.ColumnHeadings.Add("[300I]");
                dataProvider.ColumnHeadings.Add("Name");
                dataProvider.ColumnHeadings.Add("Type");

                dataProvider.Command = "AR_Entity_Commands:GetARCustomers";
                dataProvider.ReturnTableName = "ARCustomers";
                dataProvider.ValueMember = "CUST";
                // The source table together with ValueMember lets Format apply customer-number
                // formatting.
                dataProvider.SourceTableName = "ARM_MASTER_CUSTOMER";
                return dataProvider;
            }
        }
		/// <summary>
		/// A private constructor stops instances being created, so the static property is the only
		/// way in.
		/// </summary>
		private DataProviders()
		{}
	}
}
