/*
 * Plays a status sound for a SoundType. Error uses the operating system's Hand sound; every other
 * type plays a WAV stream from the app resources through a SoundPlayer.
 */
using System.Media;
using System.IO;
using Zaldefen.Products.Tordenia.PmRemote.Properties;

namespace Zaldefen.Products.Tordenia.PmRemote.Services.Sounds
{
    public class SoundManager : ISoundManager
    {
        public void PlaySound(SoundType soundToPlay)
        {
            if (!System.OperatingSystem.IsWindows()) return; // SoundPlayer and SystemSounds play only on Windows: silent elsewhere.
            if (soundToPlay == SoundType.Error) { SystemSounds.Hand.Play(); return; }
            // Test_Complete plays TestComplete, Sub_Test_Complete plays PingTone, and every other
            // type, Pulse_Beep and Disconnect included, plays Beep_Sound.
            Stream str = (soundToPlay == SoundType.Pulse_Beep || soundToPlay == SoundType.Disconnect || soundToPlay == SoundType.Error) ? Resources.Beep_Sound :
                         (soundToPlay == SoundType.Test_Complete) ? Resources.TestComplete :
                         (soundToPlay == SoundType.Sub_Test_Complete) ? Resources.PingTone : Resources.Beep_Sound;
            var soundPlayer = new SoundPlayer(str);
            soundPlayer.Play();
            soundPlayer.Dispose();
        }
    }
}
