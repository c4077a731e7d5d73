using System;

namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Attribute used to indicate the use of accessors for a setting.
    /// </summary>
    public sealed class GetSetAttribute : PropertyAttribute
    {
        /// <summary>
        /// Name of the accessor used to read and write the marked setting.
        /// </summary>
        public readonly string name;
        public bool dirty;

        public GetSetAttribute(string name)
        {
            this.name = name;
        }
    }
}
