/*
 * Keeps the quality level and language index as statics, loaded from PlayerPrefs in Start with
 * defaults 1 and 2. Quality and Idiom change them, and FixedUpdate maps the level to a Unity
 * quality setting and saves it each step.
 */
using UnityEngine;
using UnityEngine.UI;

public class configcontroller : MonoBehaviour {

	// Use this for initialization
	public static int lvlindex;
	public int lvlindexaux;

	void Start () {
		if(!PlayerPrefs.HasKey("lvlindex"))
		lvlindex = 1;
		else
		lvlindex = PlayerPrefs.GetInt("lvlindex");


		if(!PlayerPrefs.HasKey("idiomindex"))
		idiomindex = 2;
		else
		idiomindex = PlayerPrefs.GetInt("idiomindex");
	}
	
	void FixedUpdate () {

        lvlindexaux = lvlindex;

		// Levels 1, 2 and 3 map to quality indices 0, 1 and 2; any other value is neither applied
		// nor saved.
		if(lvlindex == 1)
		{
			QualitySettings.SetQualityLevel(0);
			PlayerPrefs.SetInt("lvlindex",lvlindex);	
		}

		if(lvlindex ==2)
		{
			QualitySettings.SetQualityLevel(1);
			PlayerPrefs.SetInt("lvlindex",lvlindex);	
		}

		if(lvlindex == 3)
		{
			QualitySettings.SetQualityLevel(2);
			PlayerPrefs.SetInt("lvlindex",lvlindex);	
		}
	}

	public static int idiomindex;
	
	public void Idiom()
	{
		// Toggles between 1 and 2 and saves at once; democontroller shows its first objective text
		// when the index is 1.
		if(idiomindex == 1)
		{
			idiomindex = 2;
			PlayerPrefs.SetInt("idiomindex",idiomindex);
		}
		else if(idiomindex == 2)
		{
			idiomindex = 1;
			PlayerPrefs.SetInt("idiomindex",idiomindex);
		}
	}

	/// <summary>
	/// Steps 1 -> 2 -> 3 -> 1; FixedUpdate applies and saves it. Any other value is left as is.
	/// </summary>
	public void Quality()
	{
		if(lvlindex == 1)
		{
			lvlindex = 2;
		}
		else if(lvlindex == 2)
		{
			lvlindex = 3;
		}
		else if(lvlindex == 3)
		{
			lvlindex = 1;
		}
	}
}
