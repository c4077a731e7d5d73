/*
 * Declares a serializable choice of three styles, numbered zero to two.
 */
namespace UnityStandardAssets.ImageEffects {
    [System.Serializable]
    public enum LensflareStyle34
    {
        Ghosting = 0,
        Anamorphic = 1,
        Combined = 2,
    }
}
