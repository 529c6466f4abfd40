/*
 * Adds nothing to SoundPlayer; the built scene gives it one clip.
 */
namespace AssemblyCSharp
{
    public class MenuSounds : SoundPlayer
    {
    }
}
