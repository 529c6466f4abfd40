/*
 * Adds nothing to SoundPlayer; the built scene gives it eight clips.
 */
namespace AssemblyCSharp
{
    public class AkinSounds : SoundPlayer
    {
    }
}
