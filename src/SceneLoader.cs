/*
 * Draws a small on-screen box with Next and Back buttons that step through the build's scene list
 * by index and wrap at either end, always skipping scene 0.
 */
using UnityEngine;

public class SceneLoader : MonoBehaviour {
	void OnGUI()
	{
		GUI.Box (new Rect (10,Screen.height - 100, 100,90),"Change Scene");
		if (GUI.Button (new Rect (20, Screen.height - 70, 80, 20), "Next")) {

			LoadNextScene(); //Вызов метода
		}
		if (GUI.Button (new Rect (20, Screen.height - 40, 80, 20), "Back")) {
			
			LoadPreScene(); //Вызов метода
		}
	}

	private void LoadPreScene()
	{
		int loadLevel = Application.loadedLevel - 1; //Уменьшим переменную loadLevel    на  единицу
		// Going back from scene 1 wraps to the last scene, so index 0 is never reached; with 5
		// scenes, Back from 1 loads 4.
		if(loadLevel<1)loadLevel = Application.levelCount - 1;
		Application.LoadLevel(loadLevel); //Ставим уровень который нам нужно загрузить
	}

	private void LoadNextScene()
	{
		int loadLevel = Application.loadedLevel + 1; //Увеличим переменную loadLevel    на  единицу
		// Going past the last scene wraps to 1; with 5 scenes, Next from 4 loads 1.
		if(loadLevel>=Application.levelCount)loadLevel = 1;
		Application.LoadLevel(loadLevel); //Ставим уровень который нам нужно загрузить
	}
}
