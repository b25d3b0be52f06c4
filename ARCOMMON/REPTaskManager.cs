/*
 * Opens six groups of ledger files in a fixed chain and keeps the file number for each file in
 * instance fields. OpenFiles zeroes every field, then calls the group openers one by one and stops
 * at the first nonzero return code. BeforeEndTask returns true unless a subclass overrides it.
 */
using Sage.CRE300.AccountingUI.Interfaces;
using System.Runtime.InteropServices;

namespace ARCOMMON
{
    public partial class REPTaskManager : IEndTaskNotifier
    {
        /// <summary>
        /// OpenFiles resets each file number below to 0 before any group opener runs.
        /// </summary>
        private int masterARMFileNum;
        private int masterCMMFileNum;
        private int activityARAFileNum;
        private int standardARSFileNum;
        private int masterJCMFileNum;
        private int activeCNCFileNum;
        private int newARTFileNum;
        private int masterGLMFileNum;
        private int masterTXMFileNum;
        private int currentARTFileNum;
        private int newJCTFileNum;
        private int currentJCTFileNum;
        private int newGLTFileNum;
        private int currentGLTFileNum;
        private int activeCNTFileNum;
        private int registerCMTFileNum;
        private short _taskId;
        /// <summary>
        /// The return value is marshalled as a one-byte boolean for unmanaged callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool BeforeEndTask()
        {
            return true;
        }
        private short OpenFiles()
        {
            // Zeroing first means that when a group fails, the fields of later groups read 0 and
            // keep no values from an earlier call.
            masterARMFileNum = 0;
            activityARAFileNum = 0;
            standardARSFileNum = 0;
            newARTFileNum = 0;
            currentARTFileNum = 0;
            masterCMMFileNum = 0;
            registerCMTFileNum = 0;
            activeCNTFileNum = 0;
            activeCNCFileNum = 0;
            masterGLMFileNum = 0;
            newGLTFileNum = 0;
            currentGLTFileNum = 0;
            masterJCMFileNum = 0;
            newJCTFileNum = 0;
            currentJCTFileNum = 0;
            masterTXMFileNum = 0;

            // Example: if OpenCNFiles returns nonzero, the GL, JC and TX openers are skipped and
            // that code is returned.
            short rc = OpenARFiles();
            if (0 == rc)
            {
                rc = OpenCMFiles();
                if (0 == rc)
                {
                    rc = OpenCNFiles();
                    if (0 == rc)
                    {
                        rc = OpenGLFiles();
                        if (0 == rc)
                        {
                            rc = OpenJCFiles();
                            if (0 == rc)
                            {
                                rc = OpenTXFiles();
                            }
                        }

                    }
                }
            }
            // A result of 0 means all six group openers returned 0.
            return rc;
        }
    }
}
