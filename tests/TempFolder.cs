/*
 * Creates a uniquely named folder under the temp path, fills it with empty files and deletes it
 * recursively on dispose. Parallel runs are off because tests share static tsxCore state.
 */
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AR.Tests
{
    /// <summary>A data folder made for one test and removed after it.</summary>
    public sealed class TempFolder : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ar-" + Guid.NewGuid().ToString("N"));

        public TempFolder(params string[] files)
        {
            Directory.CreateDirectory(Path);
            foreach (string file in files) Touch(file);
        }

        /// <summary>
        /// An existing file is truncated to empty.
        /// </summary>
        public void Touch(string file) => File.WriteAllText(System.IO.Path.Combine(Path, file), "");

        public void Dispose() => Directory.Delete(Path, true);
    }
}
