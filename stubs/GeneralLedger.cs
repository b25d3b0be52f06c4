// Stand-ins for the general ledger module's public names (Sage.CRE.GeneralLedger.Public) and the
// middle layer's data-accessibility interface (Interop.tsMiddleLayer).
using System.Runtime.InteropServices;

namespace Sage.CRE.GeneralLedger.Public
{
    /// <summary>Working-set names of the GL tables and their columns.</summary>
    public static class GLServiceConstants
    {
        public const string AccountingPeriodTableName = "GLAccountingPeriods";
        public const string FiscalYearEnd = "FiscalYearEnd";
        public const string IntercompanyAccountsTableName = "GLIntercompanyAccounts";
        public const string IntercompanyPayableBaseAccount = "PayableBaseAccount";
        public const string IntercompanyReceivableBaseAccount = "ReceivableBaseAccount";
    }
}

namespace Interop.tsMiddleLayer
{
    [Guid("6F1B4C2E-3A5D-4E8F-9B07-2C4D6E8FA135")]
    public interface ICheckDataAccessibility
    {
    }
}
