/*
 * Scrolls the renderer's main texture each frame, setting its offset to elapsed game time times
 * the per-axis speeds.
 */
using UnityEngine;

[System.Serializable]
public partial class ScrollUV : MonoBehaviour
{
    public ScrollUV()
    {
        scrollSpeed_X = 0.5f;
        scrollSpeed_Y = 0.5f;
    }

    public void Update()
    {
        // At speed 0.5, four seconds in, the offset is 2.
        float offsetX = Time.time * scrollSpeed_X;
        float offsetY = Time.time * scrollSpeed_Y;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offsetX, offsetY);
    }
}
