/*
 * Sound output: a beep, a jingle, one tone by frequency and duration, or a sound collection.
 */
namespace TorvoZo.Oss.Devices
{
  public interface ISound
  {
    void Beep();

    void Jingle();

    void Sound(int frequency, int duration);

    void Sound(SoundEntryCollection sounds);
  }
}
