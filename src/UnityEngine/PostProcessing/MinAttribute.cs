namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute used to set the lower bound of a <see cref="PostProcessingModel"/> property.
    /// </summary>
    public sealed class MinAttribute : PropertyAttribute
    {
        /// <summary>
        /// Lower bound for the marked property, stored as a float whatever the property's type.
        /// </summary>
        public readonly float min;

        /// <summary>
        /// Sets the lower bound of the associated property.
        /// </summary>
        /// <param name="min"></param>
        public MinAttribute(float min)
        {
            this.min = min;
        }
    }
}
