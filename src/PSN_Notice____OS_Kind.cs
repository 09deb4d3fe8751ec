/// <summary>
/// Names the two mobile operating systems, Android and iOS.
/// </summary>
public enum PSN_Notice____OS_Kind
{
	Android,
	iOS
}
