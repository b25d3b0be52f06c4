using System;
using System.Data;

using Sage.AOF;

namespace Sage.Business.CRE.AccountsReceivable
{
    /// <summary>
    /// Makes sure ARData.ARSettings holds its one row, with the defaults a new master file needs.
    /// </summary>
    public class ARMSettingsInitializerAgent : Agent
    {
        /// <summary>
        /// The finance-charge setting (SFCS) of a new file.
        /// </summary>
        public const string DefaultFinanceChargeSetting = "N";

        public override bool Activate(WorkingSetV1 workingSet)
        {
            DataTable settings = ((DataSet)workingSet.GetValue("ARData")).Tables["ARSettings"];
            if (settings.Rows.Count == 0)
            {
                DataRow row = settings.NewRow();
                row["SKEY"] = 1;
                row["SUSETAX"] = 0;
                row["SFCS"] = DefaultFinanceChargeSetting;
                settings.Rows.Add(row);
            }
            return true;
        }
    }

    /// <summary>
    /// Fills a blank finance-charge setting on the loaded ARData.ARGLAccounts row with the default.
    /// </summary>
    public class ARSetupDefaultFinanceChargeSettingAgent : Agent
    {
        public override bool Activate(WorkingSetV1 workingSet)
        {
            foreach (DataRow row in ((DataSet)workingSet.GetValue("ARData")).Tables["ARGLAccounts"].Rows)
            {
                if (string.IsNullOrEmpty(Convert.ToString(row["SFCS"])))
                {
                    row["SFCS"] = ARMSettingsInitializerAgent.DefaultFinanceChargeSetting;
                }
            }
            return true;
        }
    }
}
