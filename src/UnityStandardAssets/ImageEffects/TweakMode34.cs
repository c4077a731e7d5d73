/*
 * Declares a serializable two-way choice: Basic is zero and Complex is one.
 */
namespace UnityStandardAssets.ImageEffects {
    [System.Serializable]
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
