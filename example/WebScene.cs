// The web jobs in the scenes: the stand-in servers the game talks to, the notice and recommendation parts pointed
// at them, and the intro's notice window, notice-file board and recommendation panels.
using System;
using UnityEngine;

public static class WebScene
{
	/// <summary>The stand-in servers' address, e.g. http://127.0.0.1:5000 (null until started).</summary>
	public static string Base;

	/// <summary>Starts the stand-in servers once; the const ConnectAddr reaches them through http_proxy.</summary>
	public static string StartServers()
	{
		if (Base == null)
		{
			Base = GameServers.Start();
			Environment.SetEnvironmentVariable("http_proxy", Base);
		}
		return Base;
	}

	/// <summary>The intro's web parts on its PicnicSystem object g, its notice window and its notice-file board.</summary>
	public static void AddTo(GameObject g)
	{
		string b = StartServers();
		Scenes.Part<PSN_Notice____PartMethod>(g).LinkPath = b + "/InGame_Notice/InGameNotice.php";
		Scenes.Part<PS_Notice_Network____PartMethod>(g).DataAddressPartern = b + "/ingameNotice/{0}.txt";

		if (g.GetComponentInChildren<PS_BaseInformation____PartMethod>() == null)
		{
			Scenes.Part<PS_BaseInformation____PartMethod>(g).prefab_verLabel =
				Scenes.Panel<NGUI_version_Panel, UI_Linker__NGUI_version_Panel>("NGUI_version_Panel").gameObject;
		}
		PS_RecommandGame____PartMethod recommand = Scenes.Part<PS_RecommandGame____PartMethod>(g);
		recommand.targetScene = Scenes.Intro;
		recommand.prefab_RecommandPanel = Scenes.Panel<NGUI_Recommand_Panel, UI_Linker__NGUI_Recommand_Panel>("NGUI_Recommand_Panel",
			"GoButton=Go", "Message=Try our other game!").gameObject;
		NGUI_CompleteRecommand_Panel complete = Scenes.Panel<NGUI_CompleteRecommand_Panel, UI_Linker__NGUI_CheckNet_Panel>("NGUI_CompleteRecommand_Panel",
			"CheckButton=OK", "Message=Thank you!");
		complete.LocalPanel_Name = "NGUI_CompleteRecommand_Panel";
		recommand.prefab_CompleteRecommandPanel = complete.gameObject;

		NoticeWindow notice = Scenes.Add<NoticeWindow>("NGUI_Notice");
		Scenes.Widgets(notice.gameObject, notice, 0);
		notice.ButtonSprite.spriteName = "Notice_Link";
		notice.ButtonSprite.alpha = 0f;
		notice.ButtonSprite.gameObject.AddComponent<UIButton>();

		NoticeFileBoard files = Scenes.Add<NoticeFileBoard>("NGUI_NoticeFiles");
		Scenes.Widgets(files.gameObject, files, 0, "ListButton=Notice files", "OpenButton=Open");
		files.PictureAddress = b + "/ingameNotice/notice_file.png";
	}

	/// <summary>Puts a window of the scene under the UI root once there is one.</summary>
	public static bool ToUIRoot(GameObject window)
	{
		if (UIRoot.list.Count == 0) { return false; }
		window.transform.parent = UIRoot.list[0].transform;
		window.transform.localScale = new Vector3(1, 1, 1);
		return true;
	}
}

/// <summary>
/// The intro's notice window as the scene wires it: once the UI root is up it goes under it, hands its texture, label
/// and button to PSN_Notice____PartMethod.set_NoticeParts, and its button opens the notice's page.
/// </summary>
public class NoticeWindow : MonoBehaviour
{
	public UITexture noticeTexture;
	public UILabel noticeLabel;
	public UISprite ButtonSprite;

	void LateUpdate()
	{
		if (!WebScene.ToUIRoot(gameObject)) { return; }
		PSN_Notice____PartMethod notice = (PSN_Notice____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PSN_Notice____PartMethod).Name];
		ButtonSprite.GetComponent<UIButton>().onClick.Add(new EventDelegate(notice, "MovetoLinkedPage"));
		notice.set_NoticeParts(noticeTexture, noticeLabel, ButtonSprite, null);
		enabled = false;
	}
}

/// <summary>
/// The intro's notice-file board: its list button asks PS_Notice_Network____PartMethod for the file list, its open
/// button for the file named in its input and for the board's picture; its labels show what came.
/// </summary>
public class NoticeFileBoard : MonoBehaviour
{
	public UIButton ListButton;
	public UILabel ListLabel;
	public UIInput FileName;
	public UIButton OpenButton;
	public UILabel DetailLabel;
	public UITexture Picture;
	public string PictureAddress;
	PS_Notice_Network____PartMethod files;

	void LateUpdate()
	{
		if (files == null)
		{
			if (!WebScene.ToUIRoot(gameObject)) { return; }
			files = (PS_Notice_Network____PartMethod)PicnicSystem.My.Loaded_Methods[typeof(PS_Notice_Network____PartMethod).Name];
			ListButton.onClick.Add(new EventDelegate(files, "get_List"));
			OpenButton.onClick.Add(new EventDelegate(this, "OnClick_Open"));
		}
		ListLabel.text = PS_Notice_Network____PartMethod.ListDatas;
		DetailLabel.text = PS_Notice_Network____PartMethod.DetailData;
	}

	void OnClick_Open()
	{
		files.get_Detail(FileName.value);
		files.set_Texture(PictureAddress, Picture);
	}
}
