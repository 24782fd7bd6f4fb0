namespace ICSharpCode.SharpZipLib.Zip
{
    /// <summary>
    /// The tag selects the kind of instance. Only the bytes from offset for count bytes are read.
    /// </summary>
    internal interface ITaggedDataFactory
    {
        /// <summary>
        /// Create a tagged data instance.
        /// </summary>
        /// <param name="tag">The tag id for the new instance.</param>
        /// <param name="data">The contents for the new instance.</param>
        /// <param name="offset">The offset to retrieve data from.</param>
        /// <param name="count">The number of bytes to retrieve.</param>
        /// <returns>A new <see cref="ITaggedData">tagged value</see> instance.</returns>
        ITaggedData Create(short tag, byte[] data, int offset, int count);
    }
}
