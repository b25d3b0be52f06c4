/*
 * Opens the task's data files through tsxCore.OpenFile, in groups: AR, CM, CN, GL, JC and TX. Each
 * group method makes its open calls in a fixed order and stores each returned file number in a
 * field of the partial class. It returns the first nonzero status, so no later call in that group
 * is made. StartTask returns whatever OpenFiles returns, and the constructor only records the task
 * ID.
 */
using Sage.GoldInterop;

namespace ARCOMMON
{
    public partial class REPTaskManager
    {
        public REPTaskManager(short taskId)
        {
            _taskId = taskId;
        }

        /// <summary>
        /// Starts the task: opens the module's data files and returns the first nonzero status,
        /// or 0.
        /// </summary>
        public short StartTask()
        {
            return OpenFiles();
        }

        private short OpenARFiles()
        {
            // The 0 == rc guard on each later line skips the rest once one call fails. For
            // example, if opening ARA returns 5, the ARS and both ART opens are not tried, their
            // file-number fields keep their old values, and 5 is returned.
            short rc = tsxCore.OpenFile("master", "ARM", out masterARMFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("activity", "ARA", out activityARAFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("standard", "ARS", out standardARSFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("new", "ART", out newARTFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("current", "ART", out currentARTFileNum);
            return rc;
        }

        private short OpenCMFiles()
        {
            short rc = tsxCore.OpenFile("master", "CMM", out masterCMMFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("register", "CMT", out registerCMTFileNum);
            return rc;
        }

        private short OpenCNFiles()
        {
            // The same name "active" is opened under two extensions, CNT and CNC, and each gets
            // its own file number.
            short rc = tsxCore.OpenFile("active", "CNT", out activeCNTFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("active", "CNC", out activeCNCFileNum);
            return rc;
        }

        private short OpenGLFiles()
        {
            short rc = tsxCore.OpenFile("master", "GLM", out masterGLMFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("new", "GLT", out newGLTFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("current", "GLT", out currentGLTFileNum);
            return rc;
        }

        private short OpenJCFiles()
        {
            short rc = tsxCore.OpenFile("master", "JCM", out masterJCMFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("new", "JCT", out newJCTFileNum);
            if (0 == rc) rc = tsxCore.OpenFile("current", "JCT", out currentJCTFileNum);
            return rc;
        }

        private short OpenTXFiles()
        {
            // With a single file, its status is returned directly, with no guard.
            return tsxCore.OpenFile("master", "TXM", out masterTXMFileNum);
        }
    }
}
