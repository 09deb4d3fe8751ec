/// <summary>
/// Serializable holder of a player name, empty by default.
/// </summary>
[System.Serializable]
public class PS_muRelationship____Player
{
	public string Name = string.Empty;
}
