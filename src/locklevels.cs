/*
 * Enables saved level buttons and loads scenes. Start reads the stored "levelsUnlocked" count, or
 * 0 if none is saved. The public level methods each load one scene by name, and level1 opens
 * howtoplay.
 */
using UnityEngine;
using UnityEngine.UI;

public class locklevels : MonoBehaviour {

	public GameObject[] LevelsButton;
	public int MaxLevelsUnlocked;
	// Use this for initialization
	void Start () {
		MaxLevelsUnlocked = PlayerPrefs.GetInt("levelsUnlocked" , 0);
		// A count of 3 enables buttons 0 to 2, and it must not exceed the array length.
		for (int i =0 ; i< MaxLevelsUnlocked; i++) {
						LevelsButton[i].GetComponent<Button>().interactable = true;
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void level1(){
		Application.LoadLevel("howtoplay");
	}

	public void level2(){
		Application.LoadLevel("level2");
	}

	public void level3(){
		Application.LoadLevel("level3");
	}

	public void level4(){
		Application.LoadLevel("level4");
	}

	public void level5(){
		Application.LoadLevel("level5");
	}



}
