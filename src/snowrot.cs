/*
 * Steers snow particles with player input. Every frame it copies all live particles, sets each
 * velocity to (vertical × 70, −horizontal × 70, gravforce) and writes them back. For example, full
 * right input gives a y velocity of −70.
 */
using UnityEngine;

public class snowrot : MonoBehaviour {
	Transform pl;

	public ParticleEmitter pt;
	public float gravforce;


	// Use this for initialization
	void Start () {
		pl = GameObject.Find("Player").transform;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		float h = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal") * 70;
		float v = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical") * 70;

		ParticleSystem.Particle[] particleArray = new ParticleSystem.Particle[GetComponent<ParticleSystem>().particleCount];
		int livingParticles = GetComponent<ParticleSystem>().GetParticles(particleArray);

		for(int i = 0; i < livingParticles; i++){
			particleArray[i].velocity = new Vector3(v,-h,gravforce);
		}

		GetComponent<ParticleSystem>().SetParticles(particleArray,livingParticles);
	}
}
