/*
 * Puts the particle renderer on the PerticleSystem sorting layer at order 1000, then destroys its
 * own GameObject 2.5 seconds after Start.
 */
using UnityEngine;

public class TouchParticle : MonoBehaviour {

	private ParticleSystem particle;
	private float limitTime;

	// Use this for initialization
	void Start () {
		particle = this.gameObject.GetComponent<ParticleSystem>();
		particle.GetComponent<Renderer>().sortingLayerName = "PerticleSystem";
		particle.GetComponent<Renderer>().sortingOrder = 1000;
		limitTime = Time.timeSinceLevelLoad + 2.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeSinceLevelLoad > limitTime)
		{
			Destroy(this.gameObject);
		}
	}
}
