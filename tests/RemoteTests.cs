/*
 * Checks that config and AdSwitches rows on a Parse server reach PlayerPrefs, the store link and
 * the mission-completed flow. The constructor empties both classes so each test starts with no
 * rows; Add records each class it posts to, and Dispose clears those classes again. Restart builds
 * a new Game and waits for the Parse answer and an AdSwitch log line, so assertions run after the
 * remote values are applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using UnityEngine;
using Xunit;

// Against the parse-server that test.sh starts: each test adds its rows through the REST API and removes them after.
public class RemoteTests : GameTest
{
	static readonly HttpClient client = new HttpClient();
	/// <summary>
	/// Falls back to a local address when PARSE_SERVER_URL is unset.
	/// </summary>
	static readonly string server = Environment.GetEnvironmentVariable("PARSE_SERVER_URL") ?? "http://127.0.0.1:1337/parse";
	readonly List<string> added = new List<string>();

	public RemoteTests() { Clear("config"); Clear("AdSwitches"); }

	/// <summary>
	/// Sends the request synchronously with the application id and master key headers, taken from
	/// the environment or local defaults, and serialises any body as JSON; a failing status throws,
	/// and otherwise the response text is returned.
	/// </summary>
	static string Send(HttpMethod method, string path, object body = null)
	{
		var request = new HttpRequestMessage(method, server + path);
		request.Headers.Add("X-Parse-Application-Id", Environment.GetEnvironmentVariable("PARSE_APPLICATION_ID") ?? "sniperGame");
		request.Headers.Add("X-Parse-Master-Key", Environment.GetEnvironmentVariable("PARSE_MASTER_KEY") ?? "localMasterKey");
		if (body != null) request.Content = new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json");
		HttpResponseMessage response = client.Send(request);
		response.EnsureSuccessStatusCode();
		return response.Content.ReadAsStringAsync().Result;
	}

	/// <summary>
	/// Deletes each row by objectId, covering only the rows this single GET returns.
	/// </summary>
	static void Clear(string className)
	{
		using (JsonDocument rows = JsonDocument.Parse(Send(HttpMethod.Get, "/classes/" + className)))
			foreach (JsonElement row in rows.RootElement.GetProperty("results").EnumerateArray())
				Send(HttpMethod.Delete, "/classes/" + className + "/" + row.GetProperty("objectId").GetString());
	}

	/// <summary>
	/// A class name can be recorded more than once, so Dispose applies Distinct before clearing.
	/// </summary>
	void Add(string className, object row) { Send(HttpMethod.Post, "/classes/" + className, row); added.Add(className); }

	void Restart()
	{
		new Game(false);
		Until(() => ParseAnswered() && LoggedStart("AdSwitch "));
	}

	[Fact]
	public void RemoteSettingsReachThePrefsTheLinksAndTheAdSwitch()
	{
		Add("config", new { playStoreLink = "market://details?id=remote", ituneLink = "itms-apps://remote", playNowBtnAndroid = 1, playNowBtnIOS = 0 });
		Add("AdSwitches", new { SwitchName = "showDialouge", SwitchState = 1 });
		// A second row with another name and state 5 sits beside showDialouge, yet the saved
		// AdSwitch is 1, so only the showDialouge row sets it.
		Add("AdSwitches", new { SwitchName = "other", SwitchState = 5 });
		Restart();
		Assert.Equal("itms-apps://remote", PlayerPrefs.GetString(Constants.ituneLinkString));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.playNowBtnAndroid));
		Assert.Equal(1, PlayerPrefs.GetInt(Constants.AdSwitch));
		Do("click moreBtn");
		Assert.True(Logged("Application.OpenURL market://details?id=remote"));

		Play("campaignBtn", 0);
		gameManager manager = GameObject.Find("gamePlayHandlers").GetComponent<gameManager>();
		manager.missionCompleted();
		// With AdSwitch 1, missionCompleted shows removeAdspanel in place of the completed panel,
		// and the completed panel's objective image is still set to rooftopMan.
		Assert.True(Shown("removeAdspanel") && !Shown("missionCompletedPanel"));
		Assert.Equal("rooftopMan", manager.missionCompletedPanel.transform.FindChild("objectiveClearImage").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void WithNoSwitchRowTheAdSwitchIsSavedAsTwo()
	{
		Restart();
		// With no AdSwitches rows the value saved is 2, and missionCompleted then shows the usual
		// completed panel.
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.AdSwitch));
		Play("campaignBtn", 0);
		GameObject.Find("gamePlayHandlers").GetComponent<gameManager>().missionCompleted();
		Assert.True(Shown("missionCompletedPanel") && !Shown("removeAdspanel"));
	}

	[Fact]
	public void AFailedQueryKeepsTheSavedLinks()
	{
		// An unknown app id makes the Parse queries fail, and finally restores the previous id so
		// later tests reach the real app.
		string app = Environment.GetEnvironmentVariable("PARSE_APPLICATION_ID");
		Environment.SetEnvironmentVariable("PARSE_APPLICATION_ID", "unknownApp");
		try
		{
			new Game(false);
			PlayerPrefs.SetString(Constants.playStoreLinkString, "market://details?id=saved");
			// Two logged AggregateException lines and the AdSwitch line mark the failed startup,
			// after which moreBtn must still open the link saved earlier.
			Until(() => LoggedStart("AdSwitch ") && Log().Count(l => l.StartsWith("System.AggregateException")) == 2);
		}
		finally { Environment.SetEnvironmentVariable("PARSE_APPLICATION_ID", app); }
		Do("wait 0.1", "click moreBtn");
		Assert.True(Logged("Application.OpenURL market://details?id=saved"));
	}

	/// <summary>
	/// Clears only the classes this test added rows to, then runs the base cleanup.
	/// </summary>
	public override void Dispose()
	{
		foreach (string className in added.Distinct()) Clear(className);
		base.Dispose();
	}
}
