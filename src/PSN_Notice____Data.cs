using UnityEngine;
using System;
[Serializable]
public class PSN_Notice____Data {
	
	public string IMG = string.Empty;
	public string Context = string.Empty;
	public string Link = string.Empty;
	
	public PSN_Notice____Data(string _IMG, string _Context, string _Link)
	{
		IMG = _IMG;
		Context = _Context;
		Link = _Link;
	}
	
	public PSN_Notice____Data(){}

	public string get_LinkURL()
	{
		return string.Format("http://{0}", Link);
	}
}
