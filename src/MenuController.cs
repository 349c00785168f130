/*
 * Switches scenes by build index and toggles two menu canvases while scene 0, the main menu, is
 * loaded. NextLevel and GoToMenu call GameMode.ShowAd before loading.
 */
using UnityEngine;

public class MenuController : MonoBehaviour {

	public Canvas mainMenu;
	public Canvas levelSelectMenu;
	
	void Start () {
		if(mainMenu) mainMenu.enabled = true;
		if(levelSelectMenu) levelSelectMenu.enabled = false;
	}

	public void ChangeLevel(int index)
	{			
		// The index is shifted by one because scene 0 is the menu, so button index 0 loads scene
		// 1.
		Application.LoadLevel(index+1);
	}

	public static void NextLevel()
	{
		GameMode.ShowAd();
		// After the last scene in the build, play wraps back to scene 0.
		if(Application.loadedLevel+1 < Application.levelCount)
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		else
		{
			Application.LoadLevel(0);
		}
	}

	public void GoToMenu()
	{
		GameMode.ShowAd();
		Application.LoadLevel(0);
	}
	
	public void RestartLevel()
	{	
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Quit()
	{
		Application.Quit();
	}

	public void ToLevelSelection()
	{
		if(Application.loadedLevel == 0)
		{
			if(mainMenu) mainMenu.enabled = false;
			if(levelSelectMenu) levelSelectMenu.enabled = true;
		}
	}

	public void ToMainMenu()
	{
		if(Application.loadedLevel == 0)
		{
			if(mainMenu) mainMenu.enabled = true;
			if(levelSelectMenu) levelSelectMenu.enabled = false;
		}	
	}
}
