using System;

// A PartMethod's category and the PartMethods (type names) created before it.
[AttributeUsage(AttributeTargets.Class)]
public class PS_Maker_of_PartMethodAttribute : Attribute
{
	public string category;
	public string[] dependencies;
	public string editorClass;
	public string editorMethod;
	public bool isDebug;

	public PS_Maker_of_PartMethodAttribute(string _category, string[] _dependencies = null, string _editorClass = "", string _editorMethod = "", bool _isDebug = false)
	{
		category = _category;
		dependencies = _dependencies ?? new string[0];
		editorClass = _editorClass;
		editorMethod = _editorMethod;
		isDebug = _isDebug;
	}
}
