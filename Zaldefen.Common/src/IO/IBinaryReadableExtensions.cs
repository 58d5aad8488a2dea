namespace Zaldefen.Common.IO
{
    using System.IO;

    /// <summary>
    /// This class defines extension methods for IBinaryReadable interface
    /// </summary>
    public static class IBinaryReadableExtensions
    {
        public static void LoadBinaryArray(this IBinaryReadable readable, byte[] arr)
        {
            using (var reader = new BinaryReader(new MemoryStream(arr)))
            {
                readable.LoadBinaryStream(reader);
            }
        }
    }

    /// <summary>
    /// This class defines extension methods for IBinaryWritable interface
    /// </summary>
    public static class IBinaryWritableExtensions
    {
        /// <summary>
        /// This method stores the current <see cref="IBinaryWritable" /> into a byte array.
        /// </summary>
        /// <param name="writable">
        /// The object to store.
        /// </param>
        public static byte[] StoreBinaryArray(this IBinaryWritable writable)
        {
            using (var stream = new MemoryStream())
            {
                using (var reader = new BinaryWriter(stream))
                {
                    writable.StoreBinaryStream(reader);
                }

                return stream.ToArray();
            }
        }
    }
}
