// Stand-in for the FXMaker base class NcEffectAniBehaviour (effects that drive an animation): it adds
// nothing that this game's scripts call to NcEffectBehaviour.
public class NcEffectAniBehaviour : NcEffectBehaviour
{
}
