// The web jobs (notice, notice files, recommendation), driven through the intro scene the example builds,
// against the stand-in servers it starts.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class WebTests : SceneTest
{
	/// <summary>
	/// Recommand is the request-line prefix logged for the recommendation call; Dead is a loopback
	/// address on port 1.
	/// </summary>
	const string Recommand = "POST /RecommandGame/RecommandGame.php ", Dead = "http://127.0.0.1:1";

	/// <summary>
	/// The static notice caches are cleared before each test, so list or detail text from one test
	/// cannot carry into the next.
	/// </summary>
	public WebTests() { PS_Notice_Network____PartMethod.ListDatas = PS_Notice_Network____PartMethod.DetailData = string.Empty; }

	public override void Dispose()
	{
		base.Dispose();
		// Puts http_proxy back to the server base, since some tests point it at Dead.
		if (WebScene.Base != null) { Environment.SetEnvironmentVariable("http_proxy", WebScene.Base); }
	}

	// loads RFC_Init as the host does; 'before' sets what a test changes in the scene before its first frame
	static void Start(Action before = null)
	{
		EngineHost.LoadLevel(Scenes.Intro);
		before?.Invoke();
		// Ten steps are given for the scene to start and for its web answers to arrive.
		EngineHost.Step(10);
	}
	static T Widget<T>(string name) where T : Component { return EngineHost.Find(name).GetComponent<T>(); }
	/// <summary>
	/// The shared request log is filtered under its lock, and the result is a copy that callers can
	/// read outside the lock.
	/// </summary>
	static string[] Requests(string start) { lock (GameServers.Requests) { return GameServers.Requests.Where(r => r.StartsWith(start)).ToArray(); } }

	[Fact]
	public void Notice_PostsLanguageAndOS_ShowsThePickedNotice_ButtonOpensItsLink()
	{
		// Earlier requests are counted, so exactly one new request is checked for, whatever ran
		// before.
		int asked = Requests("POST /InGame_Notice/InGameNotice.php").Length;
		// wish_Index picks which notice is shown; 1 gives the English notice checked below.
		Start(() => PM<PSN_Notice____PartMethod>().wish_Index = 1);
		string request = Requests("POST /InGame_Notice/InGameNotice.php").Last();
		Assert.Equal(asked + 1, Requests("POST /InGame_Notice/InGameNotice.php").Length);
		Assert.Contains("OS=Android", request);
		Assert.Contains("Language=English", request);
		Assert.Equal("Version 1.1 is out.\nNew swords are waiting in the shop.", Text("noticeLabel"));
		Assert.Equal(0, Widget<UILabel>("noticeLabel").spacingX);
		Assert.NotNull(Widget<UITexture>("noticeTexture").mainTexture);
		Assert.Equal(1f, Widget<UISprite>("ButtonSprite").alpha);

		Do("click ButtonSprite");
		// The button opens the picked notice's link under the server base.
		Assert.Equal(WebScene.Base + "/page/update", EngineHost.OpenedURLs.Last());

		// With Korean stored and index 0 picked, the request must carry Language=Korean and the
		// label spacing must become 1 and 4.
		PlayerPrefs.SetString(PS_NGUI_Localization____PartMethod.LanguageKey, "Korean");
		Start(() => PM<PSN_Notice____PartMethod>().wish_Index = 0);
		Assert.Contains("Language=Korean", Requests("POST /InGame_Notice/InGameNotice.php").Last());
		Assert.StartsWith("주말 이벤트", Text("noticeLabel"));
		Assert.Equal(1, Widget<UILabel>("noticeLabel").spacingX);
		Assert.Equal(4, Widget<UILabel>("noticeLabel").spacingY);
		NoErrors();
	}

	[Fact]
	public void Notice_ServerUnreachable_LeavesTheWindowAsItWas()
	{
		// nothing listens there, and requests go through http_proxy: point both at it
		Environment.SetEnvironmentVariable("http_proxy", Dead);
		Start(() => PM<PSN_Notice____PartMethod>().LinkPath = Dead + "/InGame_Notice/InGameNotice.php");
		// With no answer, the label stays empty, the texture stays unset and the button stays
		// hidden at alpha 0.
		Assert.Equal(string.Empty, Text("noticeLabel"));
		Assert.Null(Widget<UITexture>("noticeTexture").mainTexture);
		Assert.Equal(0f, Widget<UISprite>("ButtonSprite").alpha);
		NoErrors();
	}

	[Fact]
	public void NoticeFiles_ListDetailAndPicture_FillTheBoard_ListAskedOnlyOnce()
	{
		int asked = Requests("GET /ingameNotice/PS_FileList.txt").Length;
		Start();
		// The list stays empty until ListButton is clicked.
		Assert.Equal(string.Empty, Text("ListLabel"));
		Do("click ListButton");
		Assert.Equal("Event_Weekend\nUpdate_1_1", Text("ListLabel"));

		Do("input FileName Event_Weekend");
		Do("click OpenButton");
		Assert.Equal("Weekend event: double gold in every stage, Saturday and Sunday.", Text("DetailLabel"));
		Assert.Equal("Weekend event: double gold in every stage, Saturday and Sunday.", PS_Notice_Network____PartMethod.DetailData);
		// The picture loaded for the file is expected to be one pixel wide.
		Assert.Equal(1, Widget<UITexture>("Picture").mainTexture.width);
		UITexture picture = Widget<UITexture>("Picture"), second = new GameObject("Second").AddComponent<UITexture>();
		// The picture is cleared so that only the two calls below can fill it; both must finish
		// within 300 steps.
		picture.mainTexture = null;
		PM<PS_Notice_Network____PartMethod>().set_Texture(WebScene.Base + "/ingameNotice/notice_file.png", picture);
		PM<PS_Notice_Network____PartMethod>().set_Texture(WebScene.Base + "/ingameNotice/notice_file.png", second);	// before the first answer
		Until(() => picture.mainTexture != null && second.mainTexture != null, 300);

		// Clicking the list again, even after the scene is reloaded, must not send a second list
		// request, because the static list data survives the reload.
		Do("click ListButton");
		Start();
		Do("click ListButton");
		Assert.Equal(asked + 1, Requests("GET /ingameNotice/PS_FileList.txt").Length);
		NoErrors();
	}

	[Fact]
	public void Recommendation_AnswerOpensPanel_GoShowsCompletePanelOpensPageKeepsTheDay()
	{
		int asked = Requests(Recommand).Length;
		Start();
		Assert.Equal(asked + 1, Requests(Recommand).Length);
		// The request body carries the platform, the game name and the mode.
		Assert.Equal(Recommand + "Platform=Android&GameName=RFC&Mode=Simple", Requests(Recommand).Last());
		Assert.True(Shown("NGUI_Recommand_Panel"));
		// Before Go is clicked, the stored day is 0.
		Assert.Equal("0", PlayerPrefs.GetString(PS_RecommandGame____PartMethod.key_Recommand));

		Do("click GoButton");
		Assert.False(Shown("NGUI_Recommand_Panel"));
		Assert.True(Shown("NGUI_CompleteRecommand_Panel"));
		Assert.Contains("/page/recommend_android", EngineHost.OpenedURLs.Last());
		// Go stores the day as DateTime ticks, which must lie within a minute of now.
		long day = long.Parse(PlayerPrefs.GetString(PS_RecommandGame____PartMethod.key_Recommand));
		Assert.True((DateTime.Now - new DateTime(day)).TotalMinutes < 1);
		Do("click NGUI_CompleteRecommand_Panel/CheckButton");
		Assert.False(Shown("NGUI_CompleteRecommand_Panel"));
		NoErrors();
	}

	[Fact]
	public void Recommendation_AtMostOnceADay()
	{
		Start();
		Do("click GoButton");
		int asked = Requests(Recommand).Length;
		// A second start on the same day must send no request and show no panel.
		Start();
		Assert.Equal(asked, Requests(Recommand).Length);
		Assert.False(Shown("NGUI_Recommand_Panel"));

		// Setting the stored day back by a day and a minute lets the next start ask again.
		PlayerPrefs.SetString(PS_RecommandGame____PartMethod.key_Recommand, DateTime.Now.AddDays(-1).AddMinutes(-1).Ticks.ToString());
		Start();
		Assert.Equal(asked + 1, Requests(Recommand).Length);
		Assert.True(Shown("NGUI_Recommand_Panel"));
		NoErrors();
	}

	[Fact]
	public void Recommendation_NoAnswerOrEmptyAnswer_ShowsNothing()
	{
		int asked = Requests(Recommand).Length;
		// With platform Naver the server is asked, but its answer opens no panel.
		Start(() => PM<PS_BaseInformation____PartMethod>().platform = PS_BaseInformation____PartMethod.platformKind.Naver);
		Assert.Equal(asked + 1, Requests(Recommand).Length);
		Assert.False(Shown("NGUI_Recommand_Panel"));

		// With http_proxy at Dead the request never reaches the server log, so the count is
		// unchanged and the stored day stays 0.
		Environment.SetEnvironmentVariable("http_proxy", Dead);
		Start();
		Assert.Equal(asked + 1, Requests(Recommand).Length);
		Assert.False(Shown("NGUI_Recommand_Panel"));
		Assert.Equal("0", PlayerPrefs.GetString(PS_RecommandGame____PartMethod.key_Recommand));
		NoErrors();
	}
}
