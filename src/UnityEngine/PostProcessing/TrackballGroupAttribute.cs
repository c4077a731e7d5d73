namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute used to indicate the use of a trackball controller for a setting.
    /// </summary>
    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
    }
}
