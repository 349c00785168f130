/*
 * Unlocks level buttons up to the highest level saved under LastLevel in PlayerPrefs.
 * ResetProgress sets that value to 0 and reloads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressControll : MonoBehaviour {

	public int lastLevel;

	public Button[] levelButtons;
	public Button[] levelButtonLockers;


	// Use this for initialization
	void Start () {

		if(!PlayerPrefs.HasKey("LastLevel"))
		{ 
			PlayerPrefs.SetInt("LastLevel",0);
		}
		else
		{
			lastLevel = PlayerPrefs.GetInt("LastLevel");
		}
		
		PlayerPrefs.Save();

		// With lastLevel 2, lockers 0 to 2 are hidden and buttons from 3 on are disabled. Min
		// keeps the index inside the lockers array.
		for (int i = 0; i <= Mathf.Min(lastLevel,levelButtonLockers.Length-1); i++) {
			levelButtonLockers[i].gameObject.SetActive(false);
		}
		
		for (int i = (lastLevel+1); i < levelButtons.Length; i++) {
			levelButtons[i].enabled = false;
		}

	}

	public void ResetProgress()
	{

		PlayerPrefs.SetInt("LastLevel",0);
		Application.LoadLevel(0);

	}
	
	// Update is called once per frame
	void Update () {

	}
}
