/*
 * Declares fadein's public settings: two float fields and the Texture TexturaFade.
 */
using UnityEngine;

public partial class fadein
{
    public float Tempo;
    public float TempoFade;
    public Texture TexturaFade;
}
