/*
 * Shows a paged leaderboard of the player's and friends' scores fetched through the Facebook
 * plugin. OnEnter checks the session permissions; with publish permission it requests the player's
 * profile, and that callback posts the high score and asks for the friends list. GetFriendsScore
 * then requests each friend's score one at a time, waiting each frame on the gotTheScore flag that
 * GetScoreCallBack sets, adds the player and sorts FbL. GetFriendsPicCoroutine loads pictures for
 * the current page's index range the same way, through gotThePic and profileImge. CreateQuiItems
 * then fills the rows, and the arrow buttons move that range.
 */
using UnityEngine;
using System.Collections;

public class LeaderBoard : QuiScreen {
	int PageIndex;
	private QuiItem FBbtn, FBImage, FBText,backBtn,rightbtn,leftbtn,refreshbtn,ScrollBeginItem,ScrollEndItem,LoadingText;
	private QuiItem[] topscoreboard;

	public GUISkin leaderboard_skin;

	private Texture profileImge;
	public Texture profileImge2;
	private string App_id="YOUR_FACEBOOK_APP_ID";
	/// <summary>
	/// FacebookLeaderBoard entries for scored friends plus the player, built by GetFriendsScore and
	/// sorted before paging.
	/// </summary>
	System.Collections.ArrayList FbL;
	/// <summary>
	/// Result slot written by GetScoreCallBack and read by GetFriendsScore once gotTheScore is
	/// true; 0 means no score for this app, and such friends are left off the board.
	/// </summary>
	private int localScore;
	private bool callBackFlag;
	private string friendId;
	private int StartIndex, EndIndex, TotalFriendsCount;
	/// <summary>
	/// Handshake flags: the coroutines poll them each frame, the callbacks set them to true, and
	/// the coroutines reset them before the next request.
	/// </summary>
	private bool gotThePic,gotTheScore;
	private System.Collections.Generic.List<object> friendsList;
	private int FriendsCount;

	// Use this for initialization
	protected override void FirstPreUpdate() {
		base.FirstPreUpdate ();
		backBtn = FindItem("back");
		ScrollBeginItem = FindItem ("ScrollBegin");
		ScrollEndItem = FindItem ("ScrollEnd");
		FBbtn = FindItem ("fb");
		FBImage = FindItem ("fbimage");
		FBText = FindItem ("fbtitle");
		leftbtn = FindItem ("<");
		rightbtn = FindItem (">");
		LoadingText = FindItem ("Loadingtext");
		topscoreboard = new QuiItem[levelstats.MaxFriendsCount];
		FbL= new System.Collections.ArrayList();

		for (int i=0; i<levelstats.MaxFriendsCount; i++) {
			topscoreboard[i]=FindItem(i+"");
			if(topscoreboard[i]==null)
			{
				Debug.Log("TOPS IS NULL");
			}
		}
		StartIndex = 0;
		PageIndex = 0;
		FacebookAndroid.init(true);
	}


	protected override void Initialize () {
		base.Initialize ();
	}
	/// <summary>
	/// Fills slots from 0 for entries StartIndex up to EndIndex, so EndIndex - StartIndex must not
	/// exceed the slot count and EndIndex must not exceed the size of FbL. Rows are 55 pixels apart
	/// starting at y = 55, so slot 2 sits at y = 165. The caption is the 1-based rank: with 5 slots
	/// per page, the first row of the second page (i = 5) reads "6".
	/// </summary>
	void CreateQuiItems(){
		Debug.Log("I AM CALLED HERE");
		StopCoroutine("GetFriendsPicCoroutine");
		LoadingText._Visibility = false;
		if (FbL.Count < levelstats.MaxFriendsCount) {
			leftbtn._Visibility=false;
			rightbtn._Visibility=false;
		}
		else
		{
			leftbtn._Visibility=false;
			rightbtn._Visibility=false;
		}

		int j = 0;
		for (int i = StartIndex; i<EndIndex; i++) {
			topscoreboard[j]._Rect = new Rect (50,(j+1)*55, 50,50);
			topscoreboard[j]._Name = ((FacebookLeaderBoard)FbL[i]).name;
			topscoreboard[j].CurrentTextureID = 0;
			topscoreboard[j]._Caption = (i+1)+"";
			topscoreboard[j]._Visibility = true;
			topscoreboard[j]._Enable=true;
			Debug.Log("Score"+((FacebookLeaderBoard)FbL[i]).score);
			topscoreboard[j]._highscore = ((FacebookLeaderBoard)FbL[i]).score+"";
			if(((FacebookLeaderBoard)FbL[i]).pic!=null)
			{
				topscoreboard[j]._TexIfAny[0]=((FacebookLeaderBoard)FbL[i]).pic;
			}
			else{
				topscoreboard[j]._TexIfAny[0]=profileImge2;
			}
			j++;
			Debug.Log("ROWANNNNNNNNNNNNNNNNN");
		}
	}
	public override void OnEnter()
	{
		base.OnEnter();
		FbL.Clear ();
		//hide the items
		levelstats.HighScore = PlayerPrefs.GetInt ("HighScore", 1);
		gotTheScore = false;
		gotThePic = false;
		// Starts at 1 to count the player; GetFriendsScore adds one for each friend it puts on the
		// board.
		FriendsCount = 1;



		for (int i=0; i<levelstats.MaxFriendsCount; i++) {
			topscoreboard[i]._Enable=false;
			topscoreboard[i]._Visibility=false;
		}

		FacebookAndroid.init (false);
		System.Collections.Generic.List<object> permissionsList = FacebookAndroid.getSessionPermissions();
		// The publish permission picks the path: with it the login controls are hidden and the
		// load chain starts; without it only the login controls are shown.
		if (permissionsList.Contains("publish_actions"))
		{
			FBbtn._Enable=false;
			FBbtn._Visibility=false;
			FBImage._Enable=false;
			FBImage._Visibility=false;
			FBText._Enable=false;
			FBText._Visibility=false;
			leftbtn._Visibility=true;
			rightbtn._Visibility=true;
			LoadingText._Caption = "Loading...";
			LoadingText._Visibility = true;
			string accessToken = FacebookAndroid.getAccessToken();
			Facebook.instance.graphRequest("me", MyGraphRequest);


		}
		else
		{
			levelstats.HighScore = PlayerPrefs.GetInt ("HighScore", 0);
			FBbtn._Enable = true;
			FBbtn._Visibility = true;
			FBText._Enable = true;
			FBImage._Enable = true;
			FBImage._Visibility=true;
			FBText._Visibility = true;
			leftbtn._Visibility=false;
			rightbtn._Visibility=false;
			LoadingText._Visibility = false;
		}

	}

	/// <summary>
	/// Handles the profile request. On error it logs out, runs OnEnter again, then shows the login
	/// controls and one local row, "Me" at rank 1 with the stored high score. On success it posts
	/// the high score, saves the player's id and name for the player's own entry, and asks for the
	/// friends list.
	/// </summary>
	private void MyGraphRequest(string error, object result)
	{
		if (error != null)
		{
			Debug.LogError(error);
			FacebookAndroid.logout();
			OnEnter();
			Debug.Log("ONENTERRRRRRRRRRRRRRRRRRRRRRRR");
			levelstats.HighScore = PlayerPrefs.GetInt ("HighScore", 0);
			FBbtn._Enable = true;
			FBbtn._Visibility = true;
			FBText._Enable = true;
			FBImage._Enable = true;
			FBImage._Visibility=true;
			FBText._Visibility = true;
			leftbtn._Visibility=false;
			rightbtn._Visibility=false;
			LoadingText._Visibility = false;
			topscoreboard[0]._Rect = new Rect (50,55, 50,50);
			topscoreboard[0]._Name = "Me";
			topscoreboard[0].CurrentTextureID = 0;
			topscoreboard[0]._Caption = "1";
			topscoreboard[0]._Visibility = true;
			topscoreboard[0]._Enable=true;
			topscoreboard[0]._highscore = levelstats.HighScore+"";
			topscoreboard[0]._TexIfAny[0]=profileImge2;
		}
		else
		{
			Facebook.instance.postScore (levelstats.HighScore, PostScoreCallBack);

			#region if result is null

			if(result==null)
			{
				LoadingText._Caption="Please retry again.";
				LoadingText._Visibility=true;
			}
			
			#endregion
			else
			{
				#region result is not null
				System.Collections.Generic.Dictionary<string,object> fbDetails = result as System.Collections.Generic.Dictionary<string,object>;
				Debug.Log(fbDetails["name"].ToString()+" is logged in");
				levelstats.fb_id=fbDetails["id"].ToString();
				levelstats.fb_name=fbDetails["name"].ToString();

				Facebook.instance.getFriends(GetFriendsListCallBack);
				#endregion
			}
		}
	}

	/// <summary>
	/// Keeps the "data" list of friend dictionaries in friendsList, which GetFriendsScore walks
	/// once it is started.
	/// </summary>
	void GetFriendsListCallBack(string error, object result)
	{
		#region check for error

		if (error != null)
		{
			Debug.LogError(error);
			LoadingText._Caption="Please retry again.";
			LoadingText._Visibility=true;
		}
		#endregion
		else
		{
			#region result not null

			System.Collections.Generic.Dictionary<string,object> fbFriendsList = result as System.Collections.Generic.Dictionary<string,object>;
			friendsList = fbFriendsList["data"] as  System.Collections.Generic.List<object>;
			foreach(System.Collections.Generic.Dictionary<string,object> dict in friendsList)
			{
				friendId=dict["id"].ToString();
			}

			//START FETCHING EACH FRIENDS SCORE!!!!!!!
			StartCoroutine("GetFriendsScore");

			#endregion
		}


	}

	/// <summary>
	/// Each friend's score request is sent only after the previous callback has set gotTheScore.
	/// For friends scored 0, 120 and 40, FbL gets two friend entries plus the player, and
	/// FriendsCount ends at 3.
	/// </summary>
	IEnumerator GetFriendsScore(){


		foreach(System.Collections.Generic.Dictionary<string,object> data in friendsList)
		{
			friendId=data["id"].ToString();

			Debug.Log("Friends name "+data["name"].ToString());
			Facebook.instance.getScores(friendId,GetScoreCallBack);
			while (!gotTheScore)
					yield return 0; 


			if(localScore!=0)
			{
				FacebookLeaderBoard friendEntry = new FacebookLeaderBoard();
				friendEntry.id=friendId;
				friendEntry.name=data["name"].ToString();
				friendEntry.score=localScore;
				friendEntry.pic=profileImge2;
				FbL.Add(friendEntry);
				FriendsCount++;
			}
			gotTheScore=false;
		}

		// The player is added after the friends, with the locally stored high score, so the sort
		// includes the player.
		FacebookLeaderBoard myEntry = new FacebookLeaderBoard();
		myEntry.id=levelstats.fb_id;
		myEntry.name=levelstats.fb_name;
		myEntry.score=levelstats.HighScore;
		myEntry.pic=profileImge2;
		FbL.Add (myEntry);
		Debug.Log("SCORE OVER");
		Debug.Log("Friends Count "+FriendsCount);


		//Sorting the scores!!
		FbL.Sort(new myCompareScoreClass());
		levelstats.TotalFriendsCount = FriendsCount;
		for (int i =0; i<FbL.Count; i++) {
			Debug.Log(((FacebookLeaderBoard)FbL[i]).name+"::::::::::::::::"+((FacebookLeaderBoard)FbL[i]).score);
		}

		//GET FRIENDS PIC!!!!
		StartCoroutine("GetFriendsPicCoroutine");
	}

	/// <summary>
	/// Reads the "data" list of score entries and takes the score of the first entry whose
	/// application id matches App_id. An empty list or no match leaves localScore at 0. gotTheScore
	/// is set after the loop whenever there is no error.
	/// </summary>
	void GetScoreCallBack(string error, object result)
	{


		#region check for error
		if (error != null)
		{
			Debug.LogError(error);
			LoadingText._Caption="Please retry again.";
			LoadingText._Visibility=true;
		}
		#endregion
		else
		{
			#region result is not null
			System.Collections.Generic.Dictionary<string,object> scoreList = result as System.Collections.Generic.Dictionary<string,object>;

			System.Collections.Generic.List<object> scoreArray = scoreList["data"] as System.Collections.Generic.List<object>;
			

			#region scorearray count 0
			if(scoreArray.Count==0)
			{
				gotTheScore = true;
				localScore =0;
			}
			#endregion
			else
			{
				#region got score
				foreach(System.Collections.Generic.Dictionary<string,object> data1 in scoreArray)
				{
					Debug.Log("ROWAN");
					System.Collections.Generic.Dictionary<string,object> app = data1["application"] as System.Collections.Generic.Dictionary<string,object>;
					if(app["id"].ToString().CompareTo(App_id)==0)
					{


						Prime31.Utils.logObject(data1["score"]);
						localScore= System.Convert.ToInt32(data1["score"]);
						gotTheScore = true;
						break;
					}
					else
					{
						localScore=0;
					}
				}
				gotTheScore = true;
				#endregion
			}
			#endregion
		}
	}

	/// <summary>
	/// Works out the page end, then fetches pictures one entry at a time and copies each into its
	/// FbL entry before building the rows. When the total is below one page, everything fits on one
	/// page and EndIndex is FriendsCount; otherwise it is the page end, so 5 slots and PageIndex 1
	/// give 10.
	/// </summary>
	IEnumerator GetFriendsPicCoroutine(){

		Debug.Log("MOVING TO PIC");
		if (levelstats.TotalFriendsCount<levelstats.MaxFriendsCount) {
			EndIndex = FriendsCount;
		}
		else
		{
			EndIndex = levelstats.MaxFriendsCount*(PageIndex+1);
		}
		for(int i=StartIndex;i<EndIndex;i++){


			friendId=((FacebookLeaderBoard)FbL[i]).id;
			Facebook.instance.getmyPicture(friendId,GetMyPicCallBack);
			while (!gotThePic)
				yield return 0; 
			FacebookLeaderBoard entry = (FacebookLeaderBoard)FbL[i];
			// profileImge is the shared result slot that GetMyPicCallBack or GetImageTexture
			// filled before setting gotThePic.
			entry.pic=profileImge;
			gotThePic = false;
		}
		CreateQuiItems ();
	}
		/// <summary>
		/// On error the default texture is used and the wait ends at once; otherwise the wait ends
		/// when GetImageTexture finishes.
		/// </summary>
		void GetMyPicCallBack(string error, object obj)
		{
			if (error != null)
			{
				Debug.LogError(error);
				profileImge = profileImge2;
				gotThePic = true;
			}
			else
			{
				
				string url;
				System.Collections.Generic.Dictionary<string,object> dict = obj as System.Collections.Generic.Dictionary<string,object>;
				System.Collections.Generic.Dictionary<string,object> data1 = dict["data"] as System.Collections.Generic.Dictionary<string,object>;
				url = data1["url"].ToString();
				bool silhouette =(bool) data1["is_silhouette"];
				// A silhouette means no real photo, so a null url makes GetImageTexture use the
				// default texture.
				if(silhouette)
				{
					url=null;
				}

				StartCoroutine(GetImageTexture(url));
			}
		}
		
		private IEnumerator GetImageTexture(string url)
		{
			if(url!=null)
			{
			WWW www = new WWW(url);
			yield return www;
				profileImge = www.texture;
				gotThePic = true;
				if (www.error != null)
				{
					Debug.LogError(www.error);
				}
			}
			else{

				profileImge = profileImge2;
				gotThePic=true;
			}

		}

	public override void OnItemClicked(QuiItem it) {
		base.OnItemClicked (it);
		if (it._Name == "Refresh") {
			LoadingText._Visibility = true;
			// Stops any running load so its waits and callbacks don't mix with the fresh load that
			// OnEnter starts.
			StopAllCoroutines();
			OnEnter();
		} else if (it._Name == "fb") {
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				// A valid session without publish permission is asked for it; with no session, a
				// read-permission login is started first.
				if (FacebookAndroid.isSessionValid ()) {
					System.Collections.Generic.List<object> permissionsList = FacebookAndroid.getSessionPermissions();
					if (!permissionsList.Contains("publish_actions"))
					{
						FacebookAndroid.reauthorizeWithPublishPermissions(new string[] { "publish_actions","manage_friendlists"}, FacebookSessionDefaultAudience.Everyone);
					}
				} else {
						FacebookAndroid.loginWithReadPermissions( new string[]{"email", "user_birthday", "user_likes"} );
				}
			}
			else
			{
				QuiManager.pInstance.PushScreenA("NoInternetScreen");
			}
		} else if (it._Name == ">") {
				for (int i=0; i<levelstats.MaxFriendsCount; i++) {
				topscoreboard[i]._Enable=false;
				topscoreboard[i]._Visibility=false;
				}
				LoadingText._Caption = "Loading...";
				LoadingText._Visibility = true;
			Debug.Log ("right selection");
			// Moves forward one page and clamps the end to the entry count: with 5 slots and 12
			// entries, page 2 gives StartIndex 10 and EndIndex 12.
			PageIndex++;
				StartIndex = levelstats.MaxFriendsCount*PageIndex;

				EndIndex = levelstats.MaxFriendsCount*(PageIndex+1);
				if(levelstats.TotalFriendsCount<=EndIndex)
				{
					EndIndex=levelstats.TotalFriendsCount;
				}
				StartCoroutine ("GetFriendsPicCoroutine");
		} else if (it._Name == "<") {
				for (int i=0; i<levelstats.MaxFriendsCount; i++) {
				topscoreboard[i]._Enable=false;
				topscoreboard[i]._Visibility=false;
				}
				LoadingText._Caption = "Loading...";
				LoadingText._Visibility = true;
				Debug.Log ("left selection");
				if (PageIndex>0) {
					PageIndex--;
				}
				StartIndex = levelstats.MaxFriendsCount*PageIndex;
				EndIndex = levelstats.MaxFriendsCount*(PageIndex+1);
				StartCoroutine ("GetFriendsPicCoroutine");
			}
	}

	void PostScoreCallBack (bool posted)
	{
		Debug.Log("Posted"+posted);
	}

	public override void OnBackKey ()
	{
		base.OnBackKey ();

		ProcessEvents (backBtn);
	}

	
	public override void OnLeave ()
	{
		base.OnLeave ();
		// Stops pending waits and clears the list so the next OnEnter starts from empty.
		StopAllCoroutines ();
		FbL.Clear();
	}
}
