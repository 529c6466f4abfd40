/*
 * Adds nothing to SoundPlayer; Rain and Wind each hold one clip.
 */
namespace AssemblyCSharp
{
    public class WeaterSounds : SoundPlayer
    {
    }
}
