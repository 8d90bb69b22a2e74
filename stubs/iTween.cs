// Stand-in for iTween: CameraFadeTo keeps the fade that the screen goes to. Nothing is drawn.
public class iTween {
	public static float fade;
	public static void CameraFadeTo(float amount, float time) => fade = amount;
}
