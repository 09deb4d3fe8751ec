/// <summary>
/// Four swing directions: straight, left, right and back.
/// </summary>
public enum SwingDirectionKind
{
	Straight,
	Left,
	Right,
	Back
}
