/// <summary>
/// Strips everything from the first '#' onward from a character name.
/// </summary>
public class CharacterMoveUnit {
	public static string get_RealName(string CharacterFullName){
		return CharacterFullName.Split( new string[]{"#"}, System.StringSplitOptions.None )[0]; 
	}
}
