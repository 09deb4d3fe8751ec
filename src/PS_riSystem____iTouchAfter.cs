/// <summary>
/// Callback that takes an untyped report object through TouchAfter.
/// </summary>
public interface PS_riSystem____iTouchAfter
{
	void TouchAfter(object _report);
}
