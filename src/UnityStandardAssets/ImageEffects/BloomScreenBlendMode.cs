/*
 * Declares two blend choices: Screen is zero and Add is one.
 */
namespace UnityStandardAssets.ImageEffects {
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
