/*
 * Posts the notice request form to the given URL from a temporary GameObject. On success it stores
 * the raw reply in the part method, parses it into a new State tagged with the requested language,
 * then starts the image request. State must be assigned before read_noticeImage, which reads it.
 * On an error the object only destroys itself, leaving the part method's State unchanged.
 */
using UnityEngine;
using System.Collections;

public class PSN_Notice____List : MonoBehaviour {
	
	public string url;
	
	WWWForm Form;
	
	PSN_Notice____PartMethod NoticePM;
	
	public WWW www;
	
	SystemLanguage lang = SystemLanguage.English;
	
	void Start()
	{
		StartCoroutine("Connect");
	}
	
	IEnumerator Connect()
	{
		www = new WWW(url, Form);
		
		yield return www;
		
		if( string.IsNullOrEmpty( www.error ) == false )
		{
			Destroy(gameObject);
			yield break;
		}
		NoticePM.ListData = www.text;
		NoticePM.State = new PSN_Notice____State(www.text, NoticePM.ArraySplitChar);
		NoticePM.State.Language = lang;
		NoticePM.read_noticeImage();
		Destroy(gameObject);
		
	}
	
	
	public static PSN_Notice____List SelfCreate(string _url, PSN_Notice____PartMethod _noticePM, WWWForm _form, SystemLanguage _lang)
	{
		GameObject obj = new GameObject("PSN_Notice____List");
		PSN_Notice____List list = obj.AddComponent<PSN_Notice____List>();
		list.url = _url;
		list.Form = _form;
		list.NoticePM = _noticePM;
		
		list.lang = _lang;
		
		return list;
	}
	
	
}
