namespace AnimationOrTween
{
/// <summary>
/// Direction the Tween should play (relative to active).
/// </summary>

public enum Direction
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}
}
