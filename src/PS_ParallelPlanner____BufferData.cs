/// <summary>
/// Holds one keyed data slot; Data stays null until assigned.
/// </summary>
public class PS_ParallelPlanner____BufferData
{
	public string Key;
	public object Data = null;

	public PS_ParallelPlanner____BufferData(string _key)
	{
		Key = _key;
	}
}
