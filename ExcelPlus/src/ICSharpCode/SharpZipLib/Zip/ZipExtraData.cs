using System.IO;

namespace ICSharpCode.SharpZipLib.Zip
{
    /// <summary>
    /// Provides a source stream for a Zip entry.
    /// </summary>
    public interface IStaticDataSource
    {
        /// <summary>
        /// Get a source stream for a Zip entry.
        /// </summary>
        /// <returns>Returns a usable <see cref="Stream"/> for the required entry.</returns>
        Stream GetSource();
    }

    /// <summary>
    /// A data source that can be selected by name.
    /// </summary>
    public interface IDynamicDataSource
    {
        /// <summary>
        /// Get a source stream for a specified entry.
        /// </summary>
        /// <param name="entry">The entry to get a source for</param>
        /// <param name="name">The name to use.</param>
        /// <returns>Returns a usable <see cref="Stream"/> for the required entry.</returns>
        Stream GetSource(ZipEntry entry, string name);
    }
}
