using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
    /// <summary>
    /// Delegate invoked during <see cref="ZipFile.TestArchive(bool, TestStrategy, ZipTestResultHandler)">testing</see> if supplied will be
    /// invoked for each test result.
    /// </summary>
    public delegate void ZipTestResultHandler(TestStatus status, string message);

    /// <summary>
    /// The kind of compression used for an entry in an archive
    /// </summary>
    public enum CompressionMethod
    {
        /// <summary>
        /// A direct copy of the file contents is held in the archive
        /// </summary>
        Stored = 0,

        /// <summary>
        /// Common Zip compression method using a sliding dictionary
        /// of up to 32KB and secondary compression from Huffman/Shannon-Fano trees
        /// </summary>
        Deflated = 8,

        /// <summary>
        /// An extension to deflation with a 64KB window. Not supported by this 
        /// library
        /// </summary>
        Deflate64 = 9,

        /// <summary>
        /// BZip2  compression.  Not supported by this library. 
        /// </summary>
        BZip2 = 11,

        /// <summary>
        /// WinZip special for AES encryption, Now supported by library
        /// </summary>
        WinZipAES = 99,
    }

    /// <summary>
    /// Determines how entries are tested
    /// </summary>
    public enum TestStrategy
    {
        /// <summary>
        /// Test entries in file order
        /// </summary>
        FindFirstError,

        /// <summary>
        /// Test all entries and report all errors.
        /// </summary>
        FindAllErrors,
    }

    /// <summary>
    /// The operation in progress reported by a <see cref="ZipTestResultHandler"/> during testing.
    /// </summary>
    /// <see cref="ZipFile.TestArchive(bool)"></see>
    public enum TestOperation
    {
        /// <summary>
        /// Setting up testing.
        /// </summary>
        Initialising,

        /// <summary>
        /// Testing an individual entries header
        /// </summary>
        EntryHeader,

        /// <summary>
        /// Testing an individual entries data
        /// </summary>
        EntryData,

        /// <summary>
        /// Testing an individual entry has completed.
        /// </summary>
        EntryComplete,

        /// <summary>
        /// Running miscellaneous tests
        /// </summary>
        MiscellaneousTests,

        /// <summary>
        /// Testing is complete
        /// </summary>
        Complete,
    }

    /// <summary>
    /// Indicates how to handle updating of archives for ZipFile.
    /// </summary>
    public enum FileUpdateMode
    {
        /// <summary>
        /// Perform all updates on temporary files ensuring that the original file is saved.
        /// </summary>
        Safe,

        /// <summary>
        /// Update the archive directly, which is faster but less safe.
        /// </summary>
        Direct,
    }

    /// <summary>
    /// Defines the storage used while updating a Zip archive.
    /// </summary>
    public interface IArchiveStorage
    {
        /// <summary>
        /// Gets a temporary output <see cref="Stream"/> for performing updates on.
        /// </summary>
        /// <returns>Returns the temporary output stream.</returns>
        Stream GetTemporaryOutput();

        /// <summary>
        /// Converts a temporary <see cref="Stream">output stream</see> to it's final form.
        /// </summary>
        /// <returns>Returns a <see cref="Stream"/> that can be used to read
        /// the final storage for the archive.</returns>
        Stream ConvertTemporaryToFinal();

        /// <summary>
        /// Make a temporary copy of a <see cref="Stream"/>.
        /// </summary>
        /// <param name="stream">The <see cref="Stream">stream</see> to copy."/>
        /// <returns>Returns a temporary output <see cref="Stream"/> that is a copy of the input.</returns>
        Stream MakeTemporaryCopy(Stream stream);

        /// <summary>
        /// Return a stream suitable for performing direct updates on the original source.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> to open for direct updating.</param>
        /// <returns>A <see cref="Stream"/> suitable for direct updating.</returns>
        /// <remarks>If the is an in-memory archive the MemoryStream is returned.</remarks>
        Stream OpenForDirectUpdate(Stream stream);

        /// <summary>
        /// Disose of this object.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Gets a value indicating how updates are performed on this.
        /// </summary>
        FileUpdateMode UpdateMode { get; }
    }

    /// <summary>
    /// Determines how Zip64 extensions are used.
    /// </summary>
    public enum UseZip64
    {
        /// <summary>
        /// Zip64 will not be forced on entries during processing.
        /// </summary>
        /// <remarks>An entry can have this overridden by using <see cref="ZipEntry.ForceZip64"></see></remarks>
        Off,

        /// <summary>
        /// Zip64 should always be used.
        /// </summary>
        On,

        /// <summary>
        /// #ZipLib will determine use based on entry values when added to archive.
        /// </summary>
        Dynamic,
    }
}
