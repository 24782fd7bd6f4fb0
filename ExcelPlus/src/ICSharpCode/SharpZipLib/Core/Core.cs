namespace ICSharpCode.SharpZipLib.Core
{
    /// <summary>
    /// Delegate invoked before starting to process a file.
    /// </summary>
    /// <param name="sender">The source of the <see ref="ScanEvent"/>.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void ProcessFileHandler(object sender, ScanEventArgs e);

    /// <summary>
    /// Delegate invoked during processing of a file or directory
    /// </summary>
    /// <param name="sender">The source of the <see ref="ScanEvent"/>.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void ProgressHandler(object sender, ProgressEventArgs e);

    /// <summary>
    /// Delegate invoked when a file has been completely processed.
    /// </summary>
    /// <param name="sender">The source of the <see ref="ScanEvent"/>.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void CompletedFileHandler(object sender, ScanEventArgs e);

    /// <summary>
    /// Delegate invoked before starting to process a directory.
    /// </summary>
    /// <param name="sender">The source of the <see ref="ScanEvent"/>.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);

    /// <summary>
    /// Delegate invoked when a failure occurs while processing a file.
    /// </summary>
    /// <param name="sender">The source of the <see ref="ScanEvent"/>.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void FileFailureHandler(object sender, ScanFailureEventArgs e);

    /// <summary>
    /// Delegate invoked when a failure occurs while processing a directory.
    /// </summary>
    /// <param name="sender">The source of the <see ref="ScanEvent"/>.</param>
    /// <param name="e">The event arguments.</param>
    public delegate void DirectoryFailureHandler(object sender, ScanFailureEventArgs e);

    /// <summary>
    /// Provides a single method of transforming a name.
    /// </summary>
    public interface INameTransform
    {
        /// <summary>
        /// Given a name transform it.
        /// </summary>
        /// <param name="name">The name to transform.</param>
        /// <returns>The transformed file name.</returns>
        string TransformFile(string name);

        /// <summary>
        /// Transform a directory name according to the rules contained in the transform instance.
        /// </summary>
        /// <param name="name">The name to transform.</param>
        /// <returns>The transformed name.</returns>
        string TransformDirectory(string name);
    }

    /// <summary>
    /// Scanning filters support filtering of names.
    /// </summary>
    public interface IScanFilter
    {
        /// <summary>
        /// Test a name to see if it "matches" the filter.
        /// </summary>
        /// <param name="name">The name to test.</param>
        /// <returns><c>true</c> if the name matches, false otherwise.</returns>
        bool IsMatch(string name);
    }
}
