/*
 * Grows its object linearly from zero to baseScale over growTime seconds (at 0.25 s the scale is
 * half), then sets the final scale and removes only this component, leaving the object alive.
 */
using UnityEngine;

public class ButterflyBehaviour : MonoBehaviour {
	protected float lifeTime;
	protected float growTime=0.5f;
	public Vector3 baseScale;


	// Update is called once per frame
	void Update () {
		lifeTime+=Time.deltaTime;
		if (lifeTime<=growTime) {
			this.transform.localScale=baseScale*lifeTime/ (growTime);
		} else {
			this.transform.localScale=baseScale;
			Destroy (this);
		}
	}
}
