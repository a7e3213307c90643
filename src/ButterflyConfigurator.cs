/*
 * Spawner hook that gives each new butterfly a random heading, speed and size. The heading drives
 * Movement.Speed in the XY plane, and the scale is zeroed so ButterflyBehaviour can grow it to the
 * chosen baseScale.
 */
using UnityEngine;
using PelsaLio.Spawner;
using PelsaLio.ULWP.Behaviours;
using PelsaLio.ULWP.Settings;

public class ButterflyConfigurator : MonoBehaviour , ISpawnedObjectConfigurator{
	public float SpeedFrom=3f;
	public float SpeedTo=4f;
	public float ScaleFrom=1f;
	public float ScaleTo=1f;
	public void Configure(GameObject spawnedObject)
	{
		// Angle in radians over a full turn; at 0 the velocity is (0, speed, 0), at π/2 it is
		// (speed, 0, 0).
		float angle=Random.value*Mathf.PI*2;
		float speed = Random.Range (SpeedFrom, SpeedTo);
		float scale = Random.Range (ScaleFrom, ScaleTo);

		// Rad2Deg converts the radian angle to degrees, so the rotation matches the movement
		// direction.
		spawnedObject.transform.Rotate(0f,Mathf.Rad2Deg*angle, 0f);
		spawnedObject.GetComponent<Movement>().Speed = new Vector3(Mathf.Sin(angle)*speed, Mathf.Cos(angle)*speed, 0);
		spawnedObject.transform.localScale=Vector3.zero;
		spawnedObject.GetComponent<ButterflyBehaviour> ().baseScale = new Vector3 (scale, scale, scale);
	}
}
