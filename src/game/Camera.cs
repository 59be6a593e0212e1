namespace game
{
	public class Camera
	{
	}
}
