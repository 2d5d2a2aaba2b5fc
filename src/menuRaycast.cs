/*
 * Handles taps on the main menu. While the Menu screen is active, a click ray that hits a named
 * crate starts that crate shaking and starts the matching coroutine. The touch flag blocks further
 * taps until that coroutine ends. Each coroutine waits 1.5 seconds, stops the shake, and then
 * switches or pushes a screen, or starts a Facebook or Twitter flow. Every menu object hit by name
 * must carry a shakeCrate component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class menuRaycast : MonoBehaviour {
	
	public Ray ray;
	public RaycastHit hit;
	/// <summary>
	/// Cleared on the first hit of a crate and set again by the coroutine after the wait, so only one
	/// crate is pending at a time. A tap that hits nothing or no crate leaves it set.
	/// </summary>
	bool touch = true;

	float timerToShake;
	// Use this for initialization
	void Start ()
	{
		// WaitForSeconds counts scaled time, so the coroutine delays would never finish at a time
		// scale of 0.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if(QuiManager.pInstance.IsScreenActive("Menu"))
		{
			// GetKeyDown fires only on the frame of the press, so a held press starts at most one
			// action.
			if(Input.GetKeyDown(KeyCode.Mouse0) && touch)
			{
				ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(ray,out hit))
				{
					// touch is cleared before the name checks, which is why the final else has to
					// restore it for colliders that are not menu items.
					touch = false;
					if(hit.collider.gameObject.name == "play")
					{
				
						hit.collider.gameObject.GetComponent<shakeCrate>().shakeCrates = true;
						StartCoroutine(Play(hit.collider.gameObject));
					}

					else if(hit.collider.gameObject.name == "settings")
					{
						hit.collider.gameObject.GetComponent<shakeCrate>().shakeCrates = true;
						StartCoroutine(Settings(hit.collider.gameObject));
						
					}
					
					else if(hit.collider.gameObject.name == "shop")
					{

						hit.collider.gameObject.GetComponent<shakeCrate>().shakeCrates = true;
						StartCoroutine(Shop(hit.collider.gameObject));
						Debug.Log("shop");
					}
					else if(hit.collider.gameObject.name == "fb")
					{

						hit.collider.gameObject.GetComponent<shakeCrate>().shakeCrates = true;
						StartCoroutine(fb(hit.collider.gameObject));
					}
					else if(hit.collider.gameObject.name == "twit")
					{

						hit.collider.gameObject.GetComponent<shakeCrate>().shakeCrates = true;						
						StartCoroutine(twitter(hit.collider.gameObject));
					}
					else if(hit.collider.gameObject.name == "daily")
					{

						hit.collider.gameObject.GetComponent<shakeCrate>().shakeCrates = true;						
						StartCoroutine(daily(hit.collider.gameObject));
                    }
                    else if (hit.collider.gameObject.name == "CharacterSelection")
                    {

                        hit.collider.gameObject.GetComponent<shakeCrate>().shakeCrates = true;
                        StartCoroutine(CharacterSelection(hit.collider.gameObject));
                    }
					else
					{
						touch = true;
					}
				
					
				}
			}
		}
	}

	/// <summary>
	/// Waits while the crate shakes, then stops the shake. It restores normal time before switching
	/// to the cutscene, and only then accepts taps again.
	/// </summary>
	IEnumerator Play(GameObject obj)
	{
		yield return new WaitForSeconds(1.5f);
		
		obj.GetComponent<shakeCrate>().shakeCrates = false;

		Time.timeScale = 1;
		QuiManager.pInstance.SwitchScreen("cutscene");
		touch = true;

	}
	IEnumerator fb(GameObject obj)
	{
		yield return new WaitForSeconds(1.5f);	
		// Here touch is restored before the network work rather than after the screen change, so
		// the menu accepts taps while a login may still be in progress.
		touch = true;
		obj.GetComponent<shakeCrate>().shakeCrates = false;


        // With no connection, only the no-internet screen is pushed and nothing is shared.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            FacebookAndroid.init(true);
            if (!(FacebookAndroid.isSessionValid()))
            {
                FacebookAndroid.loginWithReadPermissions(new string[] { "email", "user_birthday", "user_likes" });
                levelstats.FBButtonClicked = true;
            }

            // This second check runs right after any login request, so the share dialog opens in
            // this call only if the session is already valid by then.
            if (FacebookAndroid.isSessionValid())
            {
                Dictionary<string, string> parameters =
                    new Dictionary<string, string>() {
                                  {"link", "https://market.android.com/details?id=com.example.WildRush"},
                                  {"name", "Example Studio"},
                                  {"picture", "http://studio.example/assets/images/banners/tweetsBannerLogo.png"},
                                  {"caption", "Wild Rush Game"},
                                  {"description", "Wild Rush game is fun to play."}

                };

                FacebookAndroid.showDialog("stream.publish", parameters);
            }
        }
        else
        {
            QuiManager.pInstance.PushScreenA("NoInternetScreen");
        }
	}

	IEnumerator Settings(GameObject obj)
	{
		yield return new WaitForSeconds(1.5f);	
		
		obj.GetComponent<shakeCrate>().shakeCrates = false;
		QuiManager.pInstance.SwitchScreen("Settings");
		touch = true;
		
	}
	IEnumerator Shop(GameObject obj)
	{
		yield return new WaitForSeconds(1.5f);	
		
		obj.GetComponent<shakeCrate>().shakeCrates = false;
		// Turns off the main camera before showing the shop; nothing in this class turns it back
		// on.
		GameObject.FindGameObjectWithTag("MainCamera").camera.enabled = false;

        QuiManager.pInstance.SwitchScreen("Shop");
        touch=true;

	}

    IEnumerator daily(GameObject obj)
    {
        yield return new WaitForSeconds(1.5f);

        obj.GetComponent<shakeCrate>().shakeCrates = false;
        QuiManager.pInstance.SwitchScreen("DailyBonus");
        touch = true;
    }
    IEnumerator CharacterSelection(GameObject obj)
    {
        yield return new WaitForSeconds(1.5f);

        obj.GetComponent<shakeCrate>().shakeCrates = false;
        QuiManager.pInstance.SwitchScreen("CharacterSelection");
        touch = true;
    }
	/// <summary>
	/// Follows the same pattern as fb: wait, stop the shake, and allow taps again. It then asks for
	/// a login if needed and opens the tweet screen only once logged in.
	/// </summary>
	IEnumerator twitter(GameObject obj)
	{
		yield return new WaitForSeconds(1.5f);	
		
		obj.GetComponent<shakeCrate>().shakeCrates = false;
        touch = true;
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            TwitterAndroid.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET");
            if (!TwitterAndroid.isLoggedIn())
            {
                // Login

                levelstats.TwitterClicked = true;
                TwitterAndroid.showLoginDialog();
            }
            // Like the Facebook case, this is checked again straight after showing the login
            // dialog, so the tweet screen appears now only if the login state is already set.
            if (TwitterAndroid.isLoggedIn())
            {


                QuiManager.pInstance.PushScreenA("TweetScreen");
            }
        }
        else
        {
            QuiManager.pInstance.PushScreenA("NoInternetScreen");
        }
	}
}
