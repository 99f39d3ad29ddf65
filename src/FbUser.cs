/*
 * Shows one leaderboard row: name, score, a background sprite that marks the player's own row, and
 * an avatar picture. init must come after Awake, which finds the "score", "name", "avatar" and
 * "background" children. For the player's own id, setScore replaces the given score with the local
 * star count and posts it to Facebook if it differs. The avatar comes from a Graph API call that
 * yields a picture URL, then from a download or a PlayerPrefs cache. Each loaded picture is stored
 * as base64 PNG under "fbUserPicture_" plus the id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class FbUser : MonoBehaviour
{
	private string 			m_id;
	private string 			m_name;
	private int 			m_score;
	private UILabel 		m_scoreLabel;
	private UILabel 		m_nameLabel;
	private UITexture 		m_avatar;
	private UISprite 		m_background;

	public string spriteFriend = "raiting";
	public string spritePlayer = "raiting_player";

	public string userName{
		get { return m_name; }
	}

	delegate void				LoadPictureCallback(Texture2D texture);
	
	
	private void Awake()
	{
		m_scoreLabel	= transform.Find("score").GetComponent<UILabel>();
		m_nameLabel		= transform.Find("name").GetComponent<UILabel>();
		m_avatar		= transform.Find("avatar").GetComponent<UITexture>();
		m_background	= transform.Find("background").GetComponent<UISprite>();
	}
	private void Start()
	{
	}
	
	public void init(string id, string name, int score)
	{
		m_id 		= id;
		m_name 		= name;

		// The player's own row gets spritePlayer, and every other row gets spriteFriend.
		m_background.spriteName = id == FB.UserId ? spritePlayer : spriteFriend;

		m_nameLabel.text = name;
		setScore(score);

		LoadPictureAPI(Facebook.Util.GetPictureURL(m_id), onAvatarLoaded);
	}

	public void setScore(int score)
	{
		m_score = score;

		// For the player, the local count wins. For example, a given 40 against a local 55 shows
		// 55 and posts "55" to /me/scores.
		if(m_id == FB.UserId){
			int playerScore = UserData.GetStarsEarnedNumInGame();
			if(m_score != playerScore){
				m_score = playerScore;
				Dictionary<string, string> data = new Dictionary<string, string>();
				data["score"] = m_score.ToString();
				FB.API("/me/scores", Facebook.HttpMethod.POST, SaveScoreResult, data);
				Debug.Log("Save new player score "+m_score+" on Facebook");
			}
		}

		m_scoreLabel.text = m_score.ToString();
		// Renames the object with an inverted score padded to five digits, so sorting by name
		// lists higher scores first: 120 gives "fbUser_09879", which sorts before 5's
		// "fbUser_09994".
		int invScore = 9999 - m_score;
		name = "fbUser_" + string.Format("{0:00000}", invScore);
	}

	private void SaveScoreResult(FBResult result)
	{
		if (!String.IsNullOrEmpty(result.Error))
		{
			Debug.LogWarning("Can't save player score: "+result.Error);
			return;
		}

		Debug.LogWarning ("Player save score result: " + result.Text);
	}

	public Vector3 position(){
		return transform.localPosition;
	}

	/// <summary>
	/// Activates the avatar object and caches the PNG, so the next init for this id loads the
	/// picture from PlayerPrefs.
	/// </summary>
	private void onAvatarLoaded(Texture2D texture)
	{
		m_avatar.gameObject.SetActive(true);
		m_avatar.mainTexture = texture;
		string pngTexString = Convert.ToBase64String(texture.EncodeToPNG());
		PlayerPrefs.SetString("fbUserPicture_"+m_id, pngTexString);
		PlayerPrefs.Save();
	}

	private System.Collections.IEnumerator LoadPictureEnumerator(string url, LoadPictureCallback callback)
	{
		// On a download error it waits 3 seconds and restarts the whole Graph lookup, with no
		// retry limit. That retry always uses onAvatarLoaded rather than the given callback.
		if(!PlayerPrefs.HasKey("fbUserPicture_"+m_id)){
			WWW www = new WWW(url);
			yield return www;
			if ( ! String.IsNullOrEmpty(www.error)) {
				Debug.Log("Load picture error: "+www.error);
				yield return new WaitForSeconds(3);
				LoadPictureAPI(Facebook.Util.GetPictureURL(m_id), onAvatarLoaded);
			} else {
				callback(www.texture);
			}
		}else{
			Debug.Log("Load picture fron cache");
			// LoadImage resizes the texture to the stored image, so 60x60 is only the starting
			// size.
			Texture2D tex = new Texture2D (60, 60);
			tex.LoadImage(Convert.FromBase64String(PlayerPrefs.GetString("fbUserPicture_"+m_id)));
			callback(tex);
		}
	}

	private void LoadPictureAPI(string url, LoadPictureCallback callback)
	{
		FB.API(url, Facebook.HttpMethod.GET, result => {
			if (result.Error != null)
			{
				Facebook.Util.LogError(result.Error);
				return;
			}
			
			string imageUrlString = Facebook.Util.DeserializePictureURLString(result.Text);
			StartCoroutine(LoadPictureEnumerator (imageUrlString, callback));
		});   
	}
	
	/// <summary>
	/// Starts the download from a URL already known, skipping the Graph lookup.
	/// </summary>
	private void LoadPictureURL(string url, LoadPictureCallback callback)
	{
		StartCoroutine(LoadPictureEnumerator (url, callback));
	}
}
