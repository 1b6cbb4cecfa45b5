/*
 * Holds one static flag for other scripts; the class never changes it.
 */
using UnityEngine;

public class FadeInController : MonoBehaviour {

	public static bool isLevelLoaded;
}
