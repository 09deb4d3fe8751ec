// The way a hit swings, seen from the attacker.
public enum SwingDirectionKind
{
	Straight,
	Left,
	Right,
	Back
}
