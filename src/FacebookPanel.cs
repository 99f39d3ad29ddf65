using UnityEngine;
using System.Collections.Generic;

using Facebook.MiniJSON;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Holds the Facebook login button and the friends' scores list. A tap signs in; signed in, the
/// player is paid CC.PLAYER_FACEBOOK_ACTIVATE_MONEY once and the list gets the player's own row
/// and every entry of the app's scores.
/// </summary>
public class FacebookPanel : GUIPanel
{
	private const string regkey_FacebookActivated = "FacebookActivated";

    /// <summary>
    /// The panel type is set in Awake, before Start runs.
    /// </summary>
    protected override void Awake(){
			base.Awake ();
			this.PanelType = global::PanelType.FACEBOOK;
	}
			
    // Use this for initialization
	protected override void Start()
	{
		base.Start();
		GetComponentInChildren<FacebookButton>().OnClicked += delegate { FB.Init(delegate { FB.Login("", OnLoggedIn); }); };
	}

	void OnLoggedIn(FBResult result)
	{
		if (!FB.IsLoggedIn)
			return;
		if (PlayerPrefs.GetInt(regkey_FacebookActivated, 0) == 0) {
			PlayerPrefs.SetInt(regkey_FacebookActivated, 1);
			UserData.AddPlayerMoney(CC.PLAYER_FACEBOOK_ACTIVATE_MONEY);
		}
		FB.API("/me", Facebook.HttpMethod.GET, delegate(FBResult me) {
			// No score: AddUser takes the local stars, and the player's row posts them.
			Dictionary<string, object> entry = new Dictionary<string, object>();
			entry["user"] = Json.Deserialize(me.Text);
			GetComponentInChildren<FbScoresList>().AddUser(entry);
			FB.API("/app/scores", Facebook.HttpMethod.GET, OnScores);
		});
	}

	void OnScores(FBResult result)
	{
		FbScoresList list = GetComponentInChildren<FbScoresList>();
		Dictionary<string, object> scores = Json.Deserialize(result.Text) as Dictionary<string, object>;
		foreach (object entry in scores["data"] as List<object>)
			list.AddUser(entry as Dictionary<string, object>);
	}
}
