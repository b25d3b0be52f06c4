/*
 * Tests that a task info provider copies the shell's data folder, user and password into the
 * static tsxCore, and that REPTaskManager.StartTask opens its data files in order. Each task test
 * builds a TempFolder of empty data files, initializes tsxCore on it, then reads private
 * file-number fields, where zero means the file was never opened.
 */
using System.Reflection;
using ARCOMMON;
using Sage.AR;
using Sage.GoldInterop;
using Sage.UI.AppShell;
using Xunit;

namespace AR.Tests
{
    public class TaskTests
    {
        static readonly string[] AllFiles =
        {
            "master.ARM", "activity.ARA", "standard.ARS", "new.ART", "current.ART",
            "master.CMM", "register.CMT", "active.CNT", "active.CNC",
            "master.GLM", "new.GLT", "current.GLT", "master.JCM", "new.JCT", "current.JCT", "master.TXM",
        };

        /// <summary>
        /// Reads a private int field by name; a misspelled name makes GetField return null and
        /// GetValue then throws.
        /// </summary>
        static int FileNum(REPTaskManager task, string field) =>
            (int)typeof(REPTaskManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(task);

        [Fact]
        public void InitializeHandsTheShellSettingsToTheCore()
        {
            var shell = new AppShell("{shell-1}");
            shell.SetSetting("DataFolder", "/data/co1");
            shell.SetSetting("UserID", "ann");
            shell.SetSetting("Password", "pw");

            var provider = new ARTaskInfoProviderBase("ARCUST", 1, "ARCUST_SLSREPIN01", 7);
            provider.Initialize(shell);

            Assert.Equal(("/data/co1", "ann", "pw"), (tsxCore.DataFolder, tsxCore.UserID, tsxCore.Password));
            Assert.Equal("TaskInfo.Changed.AR.ARCUST_SLSREPIN01", provider.InfoChangedMessageId);
        }

        [Fact]
        public void TaskStartOpensEveryGroup()
        {
            using (var folder = new TempFolder(AllFiles))
            {
                // On a case-sensitive file system this leaves the GL master only under a lowercase
                // name, so the test expects StartTask to find it anyway.
                folder.Touch("master.glm");
                System.IO.File.Delete(System.IO.Path.Combine(folder.Path, "master.GLM"));
                tsxCore.Initialize(folder.Path, "ann", "pw");
                var task = new REPTaskManager(3);

                Assert.Equal(0, task.StartTask());
                Assert.NotEqual(0, FileNum(task, "masterGLMFileNum"));
                Assert.NotEqual(0, FileNum(task, "masterTXMFileNum"));
                Assert.True(task.BeforeEndTask());
            }
        }

        [Fact]
        public void MissingFileStopsTheLaterGroups()
        {
            using (var folder = new TempFolder(AllFiles))
            {
                // Removing active.CNC makes StartTask return FileNotFound; files opened before it
                // keep nonzero numbers, while master.GLM and master.TXM after it stay at zero.
                System.IO.File.Delete(System.IO.Path.Combine(folder.Path, "active.CNC"));
                tsxCore.Initialize(folder.Path, "ann", "pw");
                var task = new REPTaskManager(3);

                Assert.Equal(tsxCore.FileNotFound, task.StartTask());
                Assert.NotEqual(0, FileNum(task, "registerCMTFileNum"));
                Assert.NotEqual(0, FileNum(task, "activeCNTFileNum"));
                Assert.Equal(0, FileNum(task, "masterGLMFileNum"));
                Assert.Equal(0, FileNum(task, "masterTXMFileNum"));
            }
        }
    }
}
