/*
 * Full-screen loading overlay that survives scene loads; while shown, it draws a background
 * texture and caption and makes sure one animation object tagged "loadingAnim" exists.
 */
using UnityEngine;

public class LoadingBar : MonoBehaviour {

	public Texture _LoadImage;
	public string _Text;
	public GUISkin _skin;
	public GameObject AnimationLoading;
	private bool mIsVisible;

	private GameObject prefab;
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (transform.gameObject);
		mIsVisible = false;
	}

	public void ShowLoading(bool isVisble)
	{
		mIsVisible = isVisble;
	}

	// Update is called once per frame
	void Update () {
		// The spawned prefab must carry the "loadingAnim" tag, or a new copy is made every frame
		// while visible. Hiding only stops drawing and leaves the object in place.
		GameObject[] preObjs = GameObject.FindGameObjectsWithTag("loadingAnim");
		if (mIsVisible && (preObjs.Length == 0)) 
		{
			prefab = Instantiate (AnimationLoading, new Vector3 (0, 0, 0), Quaternion.identity) as GameObject;
			prefab.gameObject.transform.Rotate(90,180,0);
		}


	}

	void OnGUI()
	{
		if (mIsVisible) 
		{
			GUI.DrawTexture (new Rect(0,0, Screen.width, Screen.height), _LoadImage);
			GUI.skin = _skin;

			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsPlayer)
				GUI.Label (new Rect (380, 350, 256, 64), _Text);
			else
				GUI.Label (new Rect (280,220,256,64), _Text);
			
		}
	}
}
