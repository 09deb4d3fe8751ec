// The OS the notice server is told.
public enum PSN_Notice____OS_Kind
{
	Android,
	iOS
}
