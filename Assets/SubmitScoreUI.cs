/*
 * Compares the run's score in test.PLAYER_CURRENT_SCORE with the best score kept in PlayerPrefs,
 * stores a new best, picks a star band and a random character icon, and fills labels from scene
 * objects found by name. That comparison decides which UI root stays visible. Button handlers edit
 * the name, pick an icon and submit; submitting saves prefs, locks the controls and calls score(),
 * whose form the submitscore coroutine posts and reports on.
 */
using UnityEngine;
using System.Collections;

public class SubmitScoreUI : MonoBehaviour 
{
	private string ApplicationID = "YOUR_GAME_ID";
	private string StarId = "5";
	private string IconId = "1";
	private string ScoreId = "1";
	private string NameId = "Enter Name";
	private WWWForm score_Postdata ;

	private WWW W_submit_score;
	private string DeviceUniqueID;
	
	private GameObject Character;
	private GameObject ScoreText;
	private GameObject NameSprite;
	private GameObject NameText;
	private GameObject EditButton;
	private GameObject DefaultNameText;
	private GameObject NoticeBoardText;
	private GameObject SubmitButton;
	
	private bool Response;
	
	private GameObject IconList;
	private GameObject Panel_Score;
	private GameObject OkName;
	private GameObject uiroot;
	private GameObject uiroot3d ;
	
	
	private void Start ()
	{
		uiroot = GameObject.Find("UI Root");
		uiroot3d = GameObject.Find("UI Root (3D)");
		
		
		// A first run seeds the stored best with the field default "1"; later runs load the stored
		// value into ScoreId.
		if(! PlayerPrefs.HasKey("ScoreId"))
		{
			PlayerPrefs.SetString("ScoreId", ScoreId);
		}
		else
		{
			ScoreId = PlayerPrefs.GetString("ScoreId");
		}

		// A stored value that is not a number makes Convert.ToInt32 throw, ending Start here.
		int score_player = System.Convert.ToInt32(PlayerPrefs.GetString("ScoreId"));
		
		// A new best replaces both the stored value and ScoreId, and switches the display to the
		// 3D root.
		if(test.PLAYER_CURRENT_SCORE > score_player){
			PlayerPrefs.SetString("ScoreId",test.PLAYER_CURRENT_SCORE.ToString());
			ScoreId = test.PLAYER_CURRENT_SCORE.ToString();
			NGUITools.SetActive(uiroot3d, true);
			NGUITools.SetActive(uiroot, false);
		}
		
		// Bands of 1000 points pick the star count, e.g. 2500 falls in [2000, 3000) and gives "3";
		// anything from 4000 up gives "5".
		if (test.PLAYER_CURRENT_SCORE < 1000)
		{
			StarId = "1";
		}
		else if (test.PLAYER_CURRENT_SCORE >= 1000 && test.PLAYER_CURRENT_SCORE < 2000)
		{
			StarId = "2";
		}
		else if (test.PLAYER_CURRENT_SCORE >= 2000 && test.PLAYER_CURRENT_SCORE < 3000)
		{
			StarId = "3";
		}
		else if (test.PLAYER_CURRENT_SCORE >= 3000 && test.PLAYER_CURRENT_SCORE < 4000)
		{
			StarId = "4";
		}
		else if (test.PLAYER_CURRENT_SCORE >= 4000)
		{
			StarId = "5";
		}

		
		if(!PlayerPrefs.HasKey("NameId"))
		{
			PlayerPrefs.SetString("NameId", NameId);
		}
		else
		{
			NameId = PlayerPrefs.GetString("NameId");
		}

		DeviceUniqueID = SystemInfo.deviceUniqueIdentifier;
		NameSprite = GameObject.Find("NameSprite");
		NameText = GameObject.Find("NameText");
		NoticeBoardText = GameObject.Find("NoticeBoardText");
		EditButton = GameObject.Find("EditName");
		
		Character = GameObject.Find("Character");
		// Random.Range with ints excludes the upper bound, so the icon id is 1 to 10.
		IconId = (Random.Range(1,11)).ToString();
		Character.GetComponent<UISprite>().spriteName = "character_" + IconId ;
		
		ScoreText = GameObject.Find("ScoreText");
		ScoreText.GetComponent<UILabel>().text = ScoreId;
		
		SubmitButton = GameObject.Find("SubmitButton");
		NGUITools.SetActive(NoticeBoardText, false);

		DefaultNameText = GameObject.Find("DefaultNameText");
		DefaultNameText.GetComponent<UILabel>().text = NameId;
		
		NameText.GetComponent<UILabel>().text = NameId;
		IconList = GameObject.Find("Icon List");
		Panel_Score = GameObject.Find("Panel - SubmitBoard");
		OkName = GameObject.Find("OkName");
		NGUITools.SetActive(OkName, false);
		
		// A saved name shows as fixed text with the entry hidden; the default keeps the entry open
		// without the edit button.
		if(NameId != "Enter Name")
		{
			DefaultNameText.GetComponent<UILabel>().text = NameId;
			NGUITools.SetActive(NameSprite, false);
		}
		else
		{
			NGUITools.SetActive(DefaultNameText, false);
			NGUITools.SetActive(EditButton, false);
		}
		
		// When the stored best beats this run, the 2D root shows this run's score instead; equal
		// scores leave both roots unchanged.
		if(score_player > test.PLAYER_CURRENT_SCORE){
			NGUITools.SetActive(uiroot3d, false);
			NGUITools.SetActive(uiroot, true);
			
			GameObject.Find("ScoreLevel").GetComponent<UILabel>().text = ""+ test.PLAYER_CURRENT_SCORE;
		}
	}	
	
	private void Update()
	{
	}
	
	//Code to Submit Score to Database:
	//--------------------------------------------------------------------------------	
	private void score()
	{
		score_Postdata = new WWWForm ();
		score_Postdata.AddField("gameid", ApplicationID);
		score_Postdata.AddField("name", NameId);
		score_Postdata.AddField("score", ScoreId);	
		score_Postdata.AddField("iconid", IconId);
		score_Postdata.AddField("star", StarId);
		score_Postdata.AddField("uid", DeviceUniqueID);	
		score_Postdata.AddField("date", System.DateTime.Now.ToString());	
		// Starting by string name means renaming submitscore breaks this call without a compile
		// error.
		StartCoroutine("submitscore");
	}
	
	
	IEnumerator submitscore()
	{	
		W_submit_score = new WWW ("https://scores.example/unity/games/savescore.aspx",score_Postdata.data);
		// Yields until the request finishes; an error string or a not-done request both take the
		// failure message.
		yield return W_submit_score;
		
		try 
		{
		
		if( (W_submit_score.error == null) && (W_submit_score.isDone == true))
		{
			print ("text" + W_submit_score.text);
			Response = true;
			NGUITools.SetActive(NoticeBoardText, true);
			NoticeBoardText.GetComponent<UILabel>().text = "Submit Score Successfully!!!";
		}
		else
		{
			Response = true;
			NGUITools.SetActive(NoticeBoardText, true);
			NoticeBoardText.GetComponent<UILabel>().text = "Please try after sometime...";
		}
		}
		catch (System.Exception ex)
		{
			Response = true;
			NGUITools.SetActive(NoticeBoardText, true);
			NoticeBoardText.GetComponent<UILabel>().text = "Please try after sometime...";
			throw ex;
		}
	}
	//--------------------------------------------------------------------------------
	
	
	void character_id(GameObject go)
	{
		// Takes the second underscore-separated piece of the clicked object's name, e.g. "icon_7"
		// gives "7"; a name with no underscore throws.
		IconId = go.name.Split ('_')[1];
		
		Character.GetComponent<UISprite>().spriteName = "character_" + IconId;
	}
	
	void editButtonClick()
	{
		NGUITools.SetActive(NameSprite, true);
		NGUITools.SetActive(DefaultNameText, false);
		NGUITools.SetActive(EditButton, false);
		NameText.GetComponent<UILabel>().text = NameId;
	}
	
	void submitButtonClick()
	{
		// The typed name is used only while the name label is active; otherwise the loaded or
		// earlier NameId is kept.
		if(NGUITools.GetActive(NameText)) 
		{
			NameId = NameText.GetComponent<UILabel>().text;
		}
		
		PlayerPrefs.SetString ("NameId",NameId);
		PlayerPrefs.SetString ("ScoreId",ScoreId);
		
		Debug.Log("NameId" + NameId);

		// Submission needs a non-zero score and a name changed from the default; otherwise only
		// the saved prefs change.
		if(ScoreId != "0" && NameId != "Enter Name")
		{	
			NGUITools.SetActive(IconList, false);
			
			if(NGUITools.GetActive(NameSprite))
			{
				NGUITools.SetActive(NameSprite, false);
			}
			
			NGUITools.SetActive(DefaultNameText, true);
			
			Debug.Log("DefaultNameText..." + DefaultNameText);
			
			DefaultNameText.GetComponent<UILabel>().text = NameId;
			
			if(NGUITools.GetActive(EditButton))
			{
				NGUITools.SetActive(EditButton, false);
			}
			
			if(NGUITools.GetActive(SubmitButton))
			{
				NGUITools.SetActive(SubmitButton, false);
			}
			
			NGUITools.SetActive(NoticeBoardText, true);
			
			NoticeBoardText.GetComponent<UILabel>().text = "Submitting Score...";
			NGUITools.SetActive(OkName, true);
			
			score();
		}
	}
	
	/// <summary>
	/// Close and ok both return from the 3D root to the 2D root.
	/// </summary>
	void closeButtonClick() 
	{
		NGUITools.SetActive(uiroot3d, false);
		NGUITools.SetActive(uiroot, true);
	}

	void okButtonClick()
	{
		NGUITools.SetActive(uiroot3d, false);
		NGUITools.SetActive(uiroot, true);
	}
	
}
