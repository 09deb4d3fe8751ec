// A team: units of different teams are enemies.
[System.Serializable]
public class PS_muRelationship____Player
{
	public string Name = string.Empty;
}
