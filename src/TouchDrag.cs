/*
 * Touch listener that places Target on the touch's ray from the main camera, Distance units away,
 * on touch start and as the touch continues; lifting the finger leaves it there. It registers with
 * TouchDetector in Awake and unregisters on destroy.
 */
using UnityEngine;
using PelsaLio.ULWP.TouchController;
using PelsaLio.ULWP.Camera;

public class TouchDrag : MonoBehaviour , ITouchListener {
	public Transform Target;
	public float Distance=30;

	protected virtual void Awake()
	{
		TouchDetector.RegisterListener (this);
	}

	protected virtual void OnDestroy()
	{
		TouchDetector.UnregisterListener (this);
	}

	protected virtual void apply(Vector2 position)
	{
		Ray r = UnityEngine.Camera.main.ScreenPointToRay (new Vector3 (position.x, position.y, 0));
		this.Target.transform.position = r.GetPoint (Distance);
	}

	public void OnTouchStart(Touch touch)
	{
		apply (touch.position);
	}
	
	public void OnTouchContinues(Touch touch)
	{
		apply (touch.position);
	}

	public void OnTouchFinish(Touch touch)
	{
	}
}
