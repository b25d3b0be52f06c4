namespace Sage.Business.CRE.AccountsReceivable
{
    /// <summary>
    /// Constants for internal references.
    /// </summary>
    internal class InternalARServiceConstants
    {
        /// <summary>
        /// Read all GL Accounts from the CRE Accounts Receivable Management module
        /// </summary>
        public const string ARGLAccounts_FromARM_GetCommand = "GetARGLAccounts_FromARM";
        /// <summary>
        /// Read all GL Accounts from the AppSettings configuration file
        /// </summary>
        public const string ARGLAccounts_FromConfig_GetCommand = "GetARGLAccounts_FromConfig";
        /// <summary>
        /// Update all GL Accounts in the CRE Accounts Receivable Management module
        /// </summary>
        public const string ARGLAccounts_InARM_UpdateCommand = "UpdateARGLAccounts_InARM";
        /// <summary>
        /// Update all GL Accounts in the AppSettings configuration file
        /// </summary>
        public const string ARGLAccounts_InConfig_UpdateCommand = "UpdateAPGLAccounts_InConfig";
        /// <summary>
        /// Read all Accounting Periods from the CRE Accounts Receivable Management module
        /// </summary>
        public const string ARAccountingPeriods_FromARM_GetCommand = "GetARAccountingPeriods_FromARM";
        /// <summary>
        /// Read all Accounting Periods from the AppSettings configuration file
        /// </summary>
        public const string ARAccountingPeriods_FromConfig_GetCommand = "GetARAccountingPeriods_FromConfig";
        /// <summary>
        /// Update all Accounting Periods in the CRE Accounts Receivable Management module
        /// </summary>
        public const string ARAccountingPeriods_InARM_UpdateCommand = "UpdateARAccountingPeriods_InARM";
        /// <summary>
        /// Update all Accounting Periods in the AppSettings configuration file
        /// </summary>
        public const string ARAccountingPeriods_InConfig_UpdateCommand = "UpdateAPAccountingPeriods_InConfig";
        /// <summary>
        /// Read all of the Accounting Periods in ReadOnly mode from the CRE AR Management module.
        /// </summary>
        public const string ARAccountingPeriods_ReadOnlyPeriodsCommand = "ReadOnlyARAccountingPeriods";

        /// <summary>
        /// Read all of the AR Intercompany Accounts in ReadOnly mode from the CRE AR Management module.
        /// </summary>
        public const string ARIntercompanyAccounts_ReadOnlyIntercompanyCommand = "ReadOnlyARIntercompanyAccounts";

        /// <summary>
        /// Read all of the AR Intercompany Accounts from the CRE AR Management module.
        /// </summary>
        public const string ARIntercompanyAccounts_FromARM_GetCommand = "GetARIntercompanyAccounts_FromARM";

        /// <summary>
        /// Read all AR Intercompany Accounts from the AppSettings configuration file
        /// </summary>
        public const string ARIntercompanyAccounts_FromConfig_GetCommand = "GetARIntercompanyAccounts_FromConfig";

        /// <summary>
        /// Update all AR Intercompany Accounts in the CRE AR Management module
        /// </summary>
        public const string ARIntercompanyAccounts_InARM_UpdateCommand = "UpdateARIntercompanyAccounts_InARM";

        /// <summary>
        /// Update all AR Intercompany Accounts in the AppSettings configuration file
        /// </summary>
        public const string ARIntercompanyAccounts_InConfig_UpdateCommand = "UpdateAPIntercompanyAccounts_InConfig";

        /// <summary>
        /// The private constructor stops other code from creating instances, since the class only
        /// holds constants read through the type name. Because the fields are const, their string
        /// values are copied into each calling site when it is compiled, so a changed value only
        /// takes effect where the calling code is rebuilt. Each value is the exact command name
        /// that is sent, so editing any string also changes which command it selects.
        /// </summary>
        private InternalARServiceConstants()
        {
        }
    }
}
