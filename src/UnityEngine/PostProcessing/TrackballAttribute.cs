namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute used to set the trackball controller associated with a <see cref="Vector4"/> or
    /// <see cref="ColorWheelMode"/> property in a <see cref="PostProcessingModel"/>.
    /// </summary>
    public sealed class TrackballAttribute : PropertyAttribute
    {
        /// <summary>
        /// The controller is named by a plain string, so renaming that method breaks the link
        /// without a compile error.
        /// </summary>
        public readonly string method;

        /// <summary>
        /// Sets the trackball controller associated with a <see cref="Vector4"/> or
        /// <see cref="ColorWheelMode"/> property in a <see cref="PostProcessingModel"/>.
        /// </summary>
        /// <param name="method">The name of the trackball controller to associate with the
        /// property</param>
        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }
}
