using UnityEngine;

public class loading : MonoBehaviour {

	private GameObject loadingGo;
	public GameObject loadingPrefab;
	private GameObject respawnPrefab;
	// Use this for initialization
	void Start () {
	GameObject[] loadingBars=	GameObject.FindGameObjectsWithTag("LoadingBar");
		// The prefab is instantiated only when no LoadingBar-tagged object exists, so starting
		// this scene again adds no second bar.
		if(loadingBars.Length==0)
		{
			Instantiate(loadingPrefab,new Vector3(0,0,0),Quaternion.identity);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
