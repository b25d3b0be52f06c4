/*
 * Supplies task information for one field of an AR record, identified by list name, record number
 * and field name. Initialize pulls the data folder, user ID and password from the shell's global
 * settings and opens the core interop layer with them.
 */
using System;

using Sage.UI.AppShell;

using Sage.GoldInterop;

namespace Sage.AR
{
    public partial class ARTaskInfoProviderBase : ITaskInfoProvider, IDisposable
    {
        string m_listName;
        short m_recordNum;
        string m_fieldName;
        int m_initTaskID;
        /// <summary>
        /// Fixed at construction from m_fieldName, so every provider for the same field shares one
        /// change message ID.
        /// </summary>
        string m_changedMessageID;

        static string DATAFOLDER_KEY = "DataFolder";
        static string UID_KEY = "UserID";
        static string PASSWORD_KEY = "Password";

        public ARTaskInfoProviderBase(string listName, short recordNum, string fieldName, int initTaskID)
        {
            this.m_listName = listName;
            this.m_recordNum = recordNum;
            this.m_fieldName = fieldName;
            this.m_initTaskID = initTaskID;

            // This implementation overrides the default implementation for
            // the InfoChangedMessageId property so we can create a message
            // ID that is specific to the field name for the particular
            // provider. For example, the message ID could be set to a value
            // like: "TaskInfo.Changed.AR.ARCUST_SLSREPIN01"
            m_changedMessageID = String.Format("TaskInfo.Changed.AR.{0}", m_fieldName);
        }

        #region Private Methods
        private void ReleaseResources()
        {
        }

        #endregion

        #region ITaskInfoProvider Implementation

        /// <summary>
        /// The three settings are read through GetGlobalSetting and passed unchanged, in folder,
        /// user, password order, to tsxCore.Initialize.
        /// </summary>
        public virtual void Initialize(IAppShell appShell)
        {
            string dataFolder = GetGlobalSetting(appShell, DATAFOLDER_KEY);

            string userId = GetGlobalSetting(appShell, UID_KEY);

            string password = GetGlobalSetting(appShell, PASSWORD_KEY);

            Sage.GoldInterop.tsxCore.Initialize(dataFolder, userId, password);
        }

        #region Unsharable Code Regions - ITaskInfoProvider Implementation
        public virtual string InfoChangedMessageId
            => this.m_changedMessageID;

        #endregion
        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// With disposing false, nothing is released; only the explicit Dispose path reaches
        /// ReleaseResources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            this.Dispose(disposing: true);
            // Cleanup has already run, so the runtime is told to skip finalizing this object.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
