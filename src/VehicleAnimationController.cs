/// <summary>
/// Records which of the vehicle's animations plays. CarMovement makes it with new and tests it with
/// !, which is true only before it exists.
/// </summary>
public class VehicleAnimationController
{
	public string currentAnimation;

	public static implicit operator bool (VehicleAnimationController controller)
	{
		return controller != null;
	}

	public void accelerate ()
	{
		currentAnimation = "accelerate";
	}

	public void brake ()
	{
		currentAnimation = "brake";
	}
}
