/*
 * Drives the in-game notice as a chain. set_NoticeParts builds or takes a request form and spawns
 * a list downloader. That downloader fills State and calls read_noticeImage, which picks one entry
 * and spawns an image downloader, which in turn calls Show_Notice to put the picture and text on
 * the NGUI widgets. The widget references must be set, through the first overload or the
 * inspector, before Show_Notice runs. MovetoLinkedPage needs an entry to have been selected.
 */
using UnityEngine;
using System;
[PS_Maker_of_PartMethod("Network")]
public class PSN_Notice____PartMethod : PS_PartMethod_Run
{
	public PSN_Notice____OS_Kind osKind;
	
	[SerializeField] UITexture noticeTexture;
	[SerializeField] UILabel noticeLabel;
	[SerializeField] UISprite ButtonSprite;

	public string ArraySplitChar = "#";
	public string GameID = "net.alritor.games.preview.wildsword";
	public string LinkPath = "http://notice.example/InGame_Notice/InGameNotice.php";
	
	public PSN_Notice____State State = new PSN_Notice____State();
	
	/// <summary>
	/// A negative value makes OnceSelect pick a random entry; otherwise it is used directly as the
	/// entry index.
	/// </summary>
	public int wish_Index = -1;
	public string ListData = string.Empty;
	
	public void set_NoticeParts(UITexture _noticeTexture, UILabel _noticeLabel, UISprite _noticeButton,  WWWForm _form)
	{
		noticeTexture = _noticeTexture;
		noticeLabel = _noticeLabel;
		ButtonSprite = _noticeButton;
		
		set_NoticeParts(_form);
		
	}
	public void set_NoticeParts( WWWForm _form )
	{
		PS_NGUI_Localization____PartMethod local_PM
		= (PS_NGUI_Localization____PartMethod)PicnicSystem.My.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		WWWForm form = _form;
		if( form == null )
		{
			form = get_wwwForm( local_PM.Language );
		}
		PSN_Notice____List.SelfCreate(LinkPath, this, form, local_PM.Language);
	}
	
	public void read_noticeImage()
	{
		State.OnceSelect(wish_Index);
		PSN_Notice____Img.SelfCreate( State.selectedData.IMG, this);
	}
	
	public void Show_Notice( WWW _www )
	{
		// Two spaces after a Western or CJK full stop become a line break, e.g. "Done.  Next"
		// becomes "Done.\nNext".
		string text = State.selectedData.Context.Replace(".  ", ".\n");
		text = text.Replace("。  ", "。\n");
		noticeTexture.mainTexture = _www.texture;
		noticeLabel.text = text;
		ButtonSprite.alpha = 1f;
		
		PS_NGUI_Localization____PartMethod local_PM
		= (PS_NGUI_Localization____PartMethod)pSystem.Loaded_Methods[ typeof(PS_NGUI_Localization____PartMethod).Name ];
		PS_NGUI_Localization____LabelSpace space = local_PM.get_Spacing( State.Language );
			
		noticeLabel.spacingX = space.X;
		noticeLabel.spacingY = space.Y;
	}
	
	public void MovetoLinkedPage()
	{
		Application.OpenURL( State.selectedData.get_LinkURL() );
	}
	
	public override void AllCreated () {}
	public override void once_Update () {}
	public override void once_LateUpdate () {}
	public override void once_OnGUI () {}
	
	/// <summary>
	/// Sends the split characters together with the game ID, OS kind and language; ArraySplitChar
	/// is the same separator State later splits the reply on.
	/// </summary>
	public WWWForm get_wwwForm(SystemLanguage _lang)
	{
		WWWForm form = new WWWForm();
		form.AddField("ArraySplitChar", ArraySplitChar);
		form.AddField("DataSplitChar", PS.CollectData.DataSplitChar);
		form.AddField("FieldSplitChar", PS.CollectData.FieldSplitChar);
		form.AddField("ID", GameID);
		form.AddField("OS", osKind.ToString());
		form.AddField("Language", _lang.ToString() );
		
		return form;
	}

}
