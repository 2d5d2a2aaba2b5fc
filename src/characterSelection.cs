/*
 * Shows the character model named under the PlayerPrefs key CharacterSelected and hides the other
 * six, once in Start. Each branch re-reads the key and compares it to one name; AfricanElephant
 * maps to afriEle. All seven model fields must be assigned, since every matched branch touches all
 * of them.
 */
using UnityEngine;
using System;


public class characterSelection : MonoBehaviour {
	public GameObject tiger;
	public GameObject elephant;
	public GameObject afriEle;
	public GameObject hippo;
	public GameObject rhino;
	public GameObject fox;
	public GameObject ostrich;


	private DateTime DifferenceTime;
	private DateTime lastTimeSaved; //Datetime in struct format

	// Use this for initialization
	void Start () {

		// A missing key or any unlisted name matches no branch, so every model keeps the active
		// state it had in the scene.
		if(PlayerPrefs.GetString("CharacterSelected") == "Tiger")
		{
			tiger.SetActive(true);	
			elephant.SetActive(false);
			afriEle.SetActive(false);
			hippo.SetActive(false);
			rhino.SetActive(false);	
			fox.SetActive(false);	
			ostrich.SetActive(false);	
		}
		else if(PlayerPrefs.GetString("CharacterSelected") == "Elephant")
		{
			elephant.SetActive(true);		
			tiger.SetActive(false);
			afriEle.SetActive(false);
			hippo.SetActive(false);
			rhino.SetActive(false);
			fox.SetActive(false);	
			ostrich.SetActive(false);
		}else if(PlayerPrefs.GetString("CharacterSelected") == "AfricanElephant")
		{
			tiger.SetActive(false);
			elephant.SetActive(false);
			afriEle.SetActive(true);
			hippo.SetActive(false);
			rhino.SetActive(false);	
			fox.SetActive(false);	
			ostrich.SetActive(false);	
		}
		else if(PlayerPrefs.GetString("CharacterSelected") == "Hippo")
		{
			tiger.SetActive(false);
			elephant.SetActive(false);
			afriEle.SetActive(false);
			hippo.SetActive(true);
			rhino.SetActive(false);	
			fox.SetActive(false);	
			ostrich.SetActive(false);	
		}
		else if(PlayerPrefs.GetString("CharacterSelected") == "Rhino")
		{
			tiger.SetActive(false);
			elephant.SetActive(false);
			afriEle.SetActive(false);
			hippo.SetActive(false);
			rhino.SetActive(true);	
			fox.SetActive(false);	
			ostrich.SetActive(false);	
		}
		else if(PlayerPrefs.GetString("CharacterSelected") == "Fox")
		{
			tiger.SetActive(false);
			elephant.SetActive(false);
			afriEle.SetActive(false);
			hippo.SetActive(false);
			rhino.SetActive(false);	
			fox.SetActive(true);	
			ostrich.SetActive(false);	
		}
		else if(PlayerPrefs.GetString("CharacterSelected") == "Ostrich")
		{
			tiger.SetActive(false);
			elephant.SetActive(false);
			afriEle.SetActive(false);
			hippo.SetActive(false);
			rhino.SetActive(false);	
			fox.SetActive(false);	
			ostrich.SetActive(true);	
		}

	}

}
