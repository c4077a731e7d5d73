/*
 * Switches two post-processing profiles between Low and High. Change swaps the l and h flags, and
 * FixedUpdate applies antialiasing, motion blur and vignette to both profiles and updates the
 * label each step.
 */
using UnityEngine;
using UnityEngine.UI;

public class graphicCon : MonoBehaviour {

	// Use this for initialization
	public UnityEngine.PostProcessing.PostProcessingProfile post;
	public UnityEngine.PostProcessing.PostProcessingProfile post2;
	public bool l;
	public bool h;
	public Text txt;
	void Start () {
		l = true;
		txt.text = "Low";
	}
	
	void FixedUpdate () {
		if(l)
		{
			post.antialiasing.enabled = false;
			post.motionBlur.enabled = false;
			post.vignette.enabled = false;

			post2.antialiasing.enabled = false;
				post2.motionBlur.enabled = false;
				post2.vignette.enabled = false;
				txt.text = "Low";
		}

		if(h)
		{
			post.antialiasing.enabled = true;
			post.motionBlur.enabled = true;
			post.vignette.enabled = true;

			post2.antialiasing.enabled = true;
				post2.motionBlur.enabled = true;
				post2.vignette.enabled = true;
				txt.text = "High";
		}
		
	}


	public void Change()
	{
		// If both flags are equal, neither branch runs, so Change does nothing in that state.
		if(l == true && h == false)
		{
			h = true;
			l = false;
		}

		else if(l == false && h == true)
		{
			h = false;
			l = true;
		}

		
	}

		
}
