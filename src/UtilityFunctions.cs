using UnityEngine;

public class UtilityFunctions {

	/// <summary>
	/// Maps value linearly from [inMin, inMax] to [outMin, outMax]; values outside are not
	/// clamped.
	/// </summary>
	public static float scale (float inMin, float inMax, float outMin, float outMax, float value) {
		return outMin + (value - inMin) * (outMax - outMin) / (inMax - inMin);
	}

	/// <summary>
	/// Turns self toward target, a step of turnSpeed * deltaTime per call.
	/// </summary>
	public static void lookAtTarget (Transform self, Transform target, float turnSpeed) {
		self.rotation = Quaternion.Slerp (self.rotation, Quaternion.LookRotation (target.position - self.position), turnSpeed * Time.deltaTime);
	}
}
