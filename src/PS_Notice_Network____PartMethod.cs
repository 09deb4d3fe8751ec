/*
 * Fetches notice files by name from one address pattern using coroutines and loads textures into
 * NGUI targets. The list and the last detail text are kept in static strings shared by all
 * instances.
 */
using UnityEngine;
using System.Collections;
[PS_Maker_of_PartMethod("Network")]
public class PS_Notice_Network____PartMethod : PS_PartMethod_Run
{
	
	public enum ConnectStepKind{none, connect, Success, Failure}
	
	public ConnectStepKind ListConnectStep;
	public WWW List_www;
	public WWW Detail_www;
	public WWW Texture_www;
	
	public UITexture TextureTarget;
	
	public string DataAddressPartern = @"http://files.example/ingameNotice/{0}.txt";
	public string ListDataFileName = "PS_FileList";
	
	/// <summary>
	/// Skips the request when a list is already stored or one is still in flight.
	/// </summary>
	public void get_List()
	{
		if( string.IsNullOrEmpty( ListDatas ) == false )
		{
			return;
		}
		
		if(List_www != null)
		{
			return;
		}
		
		StartCoroutine("get_List_co");
	}
	
	IEnumerator get_List_co()
	{
		List_www = new WWW( get_FileAddress(ListDataFileName) );
		
		yield return List_www;
		
		if( string.IsNullOrEmpty( List_www.error ) == false )
		{
			List_www = null; // a failed list may be asked again.
			yield break;
		}
		
		ListDatas = List_www.text;
		
	}
	
	/// <summary>
	/// Static, so a list fetched once serves every instance and all later get_List calls.
	/// </summary>
	public static string ListDatas = string.Empty;
	
	
	public void get_Detail(string _DetailName)
	{
		StartCoroutine("get_Detail_co", _DetailName);
	}
	
	/// <summary>
	/// Several detail requests may run at once; Detail_www points at the newest, and whichever
	/// finishes last sets DetailData.
	/// </summary>
	IEnumerator get_Detail_co(string _DetailName)
	{
		WWW aWWW = Detail_www = new WWW( get_FileAddress(_DetailName) );
		
		yield return aWWW;
		
		DetailData = aWWW.text;
	}
	public static string DetailData = string.Empty;
	

	public void set_Texture(string _textureAddr, UITexture _targetTexture)
	{
		TextureTarget = _targetTexture;
		StartCoroutine("set_Texture_co", _textureAddr);
	}
	
	IEnumerator set_Texture_co(string _textureAddr)
	{
		UITexture aTarget = TextureTarget; // this request's own target and www : a later set_Texture replaces the fields.
		WWW aWWW = Texture_www = new WWW(_textureAddr);
		
		yield return aWWW;
		
		if( string.IsNullOrEmpty( aWWW.error ) == true )
		{
			aTarget.mainTexture = aWWW.texture;
		}
	}
	
	
	/// <summary>
	/// Fills the {0} slot, so the list file name becomes PS_FileList.txt under the pattern's
	/// folder.
	/// </summary>
	public string get_FileAddress(string _fileName)
	{
		return string.Format( DataAddressPartern, _fileName );
	}

	public override void AllCreated () {}
	public override void once_Update () {}
	public override void once_LateUpdate () {}
	public override void once_OnGUI () {}
	
	string get_noticeData()
	{
		
		return get_NoticeData_From_www();
	}
	
	string get_NoticeData_From_www()
	{
		return string.Empty;
	}

}
