/// <summary>
/// The camera's orbit values shared with SmoothFollow.
/// </summary>
public class CameraRotation {

	public static float x;
	public static float y;
	public static float rotationFactor;
}
