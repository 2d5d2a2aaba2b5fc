/*
 * Each frame outside the Collisions and DartDeath states, a click or tap whose ray hits an object
 * tagged crates while levelstats.cameraRotation is set destroys that crate. It then spawns the
 * explosion prefab at the crate's position and plays the crate sound.
 */
using UnityEngine;

public class rayCastDestroy : MonoBehaviour {
	
	private Ray ray;
	private RaycastHit hit;
	static public bool cast = false;
	public GameObject explodPreab;
	GameObject savePre;
	Ray rayTouch;
	RaycastHit hitTouch;
	static public float saveSpeed;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(PlayerStateManager.pInstance.GameState != ePlayerState.Collisions && PlayerStateManager.pInstance.GameState != ePlayerState.DartDeath)
		{
			destroyRaycast();
		}
	}
	
	public void destroyRaycast()
	{
		
		
		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			
			ray = Camera.mainCamera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)&& levelstats.cameraRotation)
			{
				
				if(hit.collider.gameObject.tag == "crates")
				{
					// Destroy is deferred to the end of the frame, so the crate's position is
					// still readable on the next line.
					Destroy(hit.collider.gameObject);
					savePre = Instantiate(explodPreab,hit.collider.gameObject.transform.position,Quaternion.identity) as GameObject;
					audio.PlayOneShot(PlayerAudio.cratesExplodS);
				}
			}
		}
		// Schedules the last spawned explosion for removal half a second later.
		Destroy(savePre,0.5f);
	}
}
