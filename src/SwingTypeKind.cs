/// <summary>
/// Three swing kinds: slash, thrust and smash.
/// </summary>
public enum SwingTypeKind
{
	Slash,
	Thrust,
	Smash
}
