/*
 * Holds the transform BackgroundSetting assigns as the parallax scroller's look-at target.
 */
using UnityEngine;

public class ParallaxLayers : MonoBehaviour {
	public Transform LookAt;
}
