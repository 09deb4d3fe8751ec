// The kind of swing of a hit.
public enum SwingTypeKind
{
	Slash,
	Thrust,
	Smash
}
