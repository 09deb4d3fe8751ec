using System;

// The category and the editor entries are for the author's editor.
[AttributeUsage(AttributeTargets.Class)]
public class PS_Maker_of_PartMethodAttribute : Attribute
{
	public string[] dependencies;

	public PS_Maker_of_PartMethodAttribute(string _category, string[] _dependencies = null, string _editorClass = "", string _editorMethod = "", bool _isDebug = false)
	{
		dependencies = _dependencies ?? new string[0];
	}
}
