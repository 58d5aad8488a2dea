/*
 * Extension methods that read a Complex or a Phasor as two doubles in a fixed order, and build any
 * IBinaryReadable by constructing it and letting it load itself from the reader.
 */
namespace Zaldefen.Common.IO
{
    using System.IO;
    using System.Numerics;

    using Zaldefen.Common.Math;

    public static class BinaryReadableTypes
    {
        public static Complex ReadComplex(this BinaryReader reader)
        {
            // Real part first, then imaginary, the order in which BinaryWritableTypes writes them.
            var real = reader.ReadDouble();
            var im = reader.ReadDouble();

            return new Complex(real, im);
        }

        public static Phasor ReadPhasor(this BinaryReader reader)
        {
            var mag = reader.ReadDouble();
            var ang = reader.ReadDouble();

            return new Phasor(mag, ang);
        }

        public static T ReadBinaryReadable<T>(this BinaryReader reader) where T : IBinaryReadable, new()
        {
            var readable = new T();
            readable.LoadBinaryStream(reader);

            return readable;
        }
    }
}
