/*
 * Declares three levels numbered so that Low is 0 and High is 2, which lets plain integer
 * comparisons rank them.
 */
namespace UnityStandardAssets.Water
{
    public enum WaterQuality
    {
        High = 2,
        Medium = 1,
        Low = 0,
    }
}
