using System;
using System.IO;

namespace UWDBootstrapper_Common.Tests
{
    /// <summary>
    /// Base of the test classes: a new temporary folder for the small files that a test writes,
    /// deleted when xunit disposes of the test.
    /// </summary>
    public abstract class TestFolder : IDisposable
    {
        #region Public Constructors

        /// <summary>
        /// A GUID in "N" format, 32 hex digits without hyphens, gives each test its own folder.
        /// Tests running in parallel therefore never share files.
        /// </summary>
        protected TestFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        #endregion Public Constructors

        #region Public Properties

        public string Folder { get; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Wraps String elements in a WixLocalization root, always with the culture en-us.
        /// </summary>
        public static string Wxl(string strings)
        {
            return $"<WixLocalization Culture='en-us'>{strings}</WixLocalization>";
        }

        public void Dispose()
        {
            // Recursive, so the files the test wrote go with the folder.
            Directory.Delete(Folder, true);
        }

        /// <summary>
        /// Overwrites any file of the same name and returns the full path.
        /// </summary>
        public string Write(string name, string content)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        #endregion Public Methods
    }
}
