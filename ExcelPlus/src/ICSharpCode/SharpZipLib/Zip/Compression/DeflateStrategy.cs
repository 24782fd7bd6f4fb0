namespace ICSharpCode.SharpZipLib.Zip.Compression
{
    /// <summary>
    /// Strategies available for deflation.
    /// </summary>
    public enum DeflateStrategy
    {
        /// <summary>
        /// The default strategy
        /// </summary>
        Default = 0,

        /// <summary>
        /// Strategy suited to filtered data
        /// </summary>
        Filtered = 1,

        /// <summary>
        /// Use Huffman coding only
        /// </summary>
        HuffmanOnly = 2,
    }
}
