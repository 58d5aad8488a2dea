/*
 * Plays an alert sound chosen from a fixed set of sound types.
 */
namespace Zaldefen.Products.Tordenia.PmRemote.Services.Sounds;

public interface ISoundManager
{
  void PlaySound(SoundType soundToPlay);
}

public enum SoundType
{
  Pulse_Beep,
  Error, 
  Disconnect, 
  Test_Complete, 
  Sub_Test_Complete
}
