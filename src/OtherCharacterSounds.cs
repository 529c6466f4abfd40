/*
 * Adds nothing to SoundPlayer; the built scene gives it nineteen clips.
 */
namespace AssemblyCSharp
{
    public class OtherCharacterSounds : SoundPlayer
    {
    }
}
