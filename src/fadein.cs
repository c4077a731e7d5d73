/*
 * Fades a full-screen texture from opaque to transparent over TempoFade seconds of time
 * accumulated in fixed steps.
 */
using UnityEngine;

[System.Serializable]
public partial class fadein : MonoBehaviour
{
    public void Start()
    {
        // Forces normal time scale so Tempo advances; at scale 0 deltaTime would be zero.
        Time.timeScale = 1;
    }

    public void FixedUpdate()
    {
        Tempo += Time.deltaTime;
    }

    public void OnGUI()
    {
        // With TempoFade 2 and Tempo 1, alpha is 0.5.
        float alpha = 1 - Tempo / TempoFade;
        Color cor = GUI.color;
        cor.a = alpha;
        GUI.color = cor;
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TexturaFade);
    }
}
