/// <summary>
/// Receives each PS_CharacterFileData____Data passed to createdCharacterData; what happens next is
/// up to the implementer.
/// </summary>
public interface PS_CharacterFileData____Interface
{
	void createdCharacterData(PS_CharacterFileData____Data _cfData);
}
