/*
 * Touch listener that shows Target while a touch is down and hides it on finish, registering with
 * TouchDetector in Awake.
 */
using UnityEngine;
using PelsaLio.ULWP.TouchController;
using PelsaLio.ULWP.Camera;

public class TouchEffectSwitch : MonoBehaviour , ITouchListener {
	public GameObject Target;

	protected virtual void Awake()
	{
		TouchDetector.RegisterListener (this);
	}

	protected virtual void OnDestroy()
	{
		TouchDetector.UnregisterListener (this);
	}

	public void OnTouchStart(Touch touch)
	{
		Target.SetActive (true);
	}
	
	public void OnTouchContinues(Touch touch)
	{
	}
	
	public void OnTouchFinish(Touch touch)
	{
		Target.SetActive (false);
	}

	void Update()
	{
		// Also hides the target whenever no touches remain, even without a finish callback.
		if (Target.activeSelf && Input.touchCount==0)
			Target.SetActive (false);
	}
}
