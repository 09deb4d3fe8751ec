/*
 * Parses a notice reply into entries, one per separator-delimited piece, and holds the entry
 * chosen for display.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using PS;
[Serializable]
public class PSN_Notice____State {
	
	public PSN_Notice____Data[] Datas;
	public PSN_Notice____Data selectedData;

	
	public string ResponseSTR = string.Empty;
	public SystemLanguage Language = SystemLanguage.English;
	
	public PSN_Notice____State(string _ResponseSTR, string _arraySplit)
	{
		ResponseSTR = _ResponseSTR;
		// StringSplitOptions.None keeps empty pieces, so "a#b#" gives three entries, the last one
		// filled from an empty string.
		string[] dataStrings = ResponseSTR.Split( new string[]{_arraySplit}, StringSplitOptions.None );
		List<PSN_Notice____Data> datas = new List<PSN_Notice____Data>();
		foreach( string dataString in dataStrings )
		{
			PSN_Notice____Data data = new PSN_Notice____Data();
			FillData.Fill( data, dataString );
			datas.Add( data );
		}
		
		Datas = datas.ToArray();
	}
	
	public PSN_Notice____State (){}
	
	/// <summary>
	/// A negative index picks from 0 to Datas.Length - 1, because the int Range excludes its upper
	/// bound; any other index must be below Datas.Length.
	/// </summary>
	public void OnceSelect(int _index)
	{
		if( _index < 0)
		{
			selectedData = Datas[ UnityEngine.Random.Range(0, Datas.Length) ];
		}
		else
		{
			selectedData = Datas[ _index ];
		}
	}
}
