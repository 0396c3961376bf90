/*
 * Reads the level number stored under LevelNumer and loads the matching gameplay scene
 * asynchronously, e.g. 3 selects "gamePlayScene 3"; Start runs as a coroutine and yields the
 * AsyncOperation until loading completes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScript : MonoBehaviour {

	string loadLevel;

	public virtual IEnumerator Start ()
	{

		int level = PlayerPrefs.GetInt ("LevelNumer");
		if (level == 1) {
			loadLevel = "gamePlayScene 1";
		}
		else {
			if (level == 2) {
				loadLevel = "gamePlayScene 2";
			}
			else {
				if (level == 3) {
					loadLevel = "gamePlayScene 3";
				}
				else {
					if (level == 4) {
						loadLevel = "gamePlayScene 4";
					}
				}
			}
		}
		AsyncOperation async = Application.LoadLevelAsync (loadLevel);
		yield return async;
	}

	public virtual void Main ()
	{
	}

}
