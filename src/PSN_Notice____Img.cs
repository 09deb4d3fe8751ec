using UnityEngine;
using System.Collections;

public class PSN_Notice____Img : MonoBehaviour {
	
	public string url;
	
	PSN_Notice____PartMethod NoticePM;
	
	public WWW www;
	
	void Start()
	{
		StartCoroutine("Connect");
	}
	
	/// <summary>
	/// Shows the notice only when the download succeeded; the object is destroyed either way, so
	/// each instance serves one request.
	/// </summary>
	IEnumerator Connect()
	{
		www = new WWW(url);
		
		yield return www;
		
		if( string.IsNullOrEmpty( www.error ) == true )
		{
			NoticePM.Show_Notice( www );
			
		}
		
		Destroy(gameObject);
		
	}
	
	
	public static PSN_Notice____Img SelfCreate(string _url, PSN_Notice____PartMethod _noticePM)
	{
		GameObject obj = new GameObject("PSN_Notice____Img");
		PSN_Notice____Img img = obj.AddComponent<PSN_Notice____Img>();
		img.url = string.Format("http://{0}", _url );
		
		img.NoticePM = _noticePM;
		
		return img;
	}
	

}
