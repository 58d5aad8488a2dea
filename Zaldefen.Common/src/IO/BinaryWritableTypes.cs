/*
 * Extension methods that write a Complex as real then imaginary and a Phasor as magnitude then
 * phase, each as two doubles, or hand the writer to an IBinaryWritable to store itself.
 */
namespace Zaldefen.Common.IO
{
    using System.IO;
    using System.Numerics;

    using Zaldefen.Common.Math;

    public static class BinaryWritableTypes
    {
        public static void Write(this BinaryWriter writer, Complex c)
        {
            writer.Write(c.Real);
            writer.Write(c.Imaginary);
        }

        public static void Write(this BinaryWriter writer, Phasor phasor)
        {
            writer.Write(phasor.Magnitude);
            writer.Write(phasor.Phase);
        }

        public static void Write<T>(this BinaryWriter writer, IBinaryWritable writable) where T : IBinaryReadable
        {
            writable.StoreBinaryStream(writer);
        }
    }
}
