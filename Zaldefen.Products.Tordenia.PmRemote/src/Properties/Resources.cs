/*
 * The app's sound resources: three short WAV files embedded in the assembly, each returned as a
 * new stream for a SoundPlayer.
 */
using System.IO;

namespace Zaldefen.Products.Tordenia.PmRemote.Properties
{
    public static class Resources
    {
        public static Stream Beep_Sound => Open(nameof(Beep_Sound));
        public static Stream PingTone => Open(nameof(PingTone));
        public static Stream TestComplete => Open(nameof(TestComplete));

        private static Stream Open(string name) =>
            typeof(Resources).Assembly.GetManifestResourceStream($"Zaldefen.Products.Tordenia.PmRemote.Resources.{name}.wav");
    }
}
