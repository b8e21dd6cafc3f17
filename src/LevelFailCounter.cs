using UnityEngine;

/// <summary>
/// Counts down once a second from the value set in the inspector and then loads the defeat scene.
/// </summary>
public class LevelFailCounter : MonoBehaviour {
	
	public int LevelFailCounteValue;

	// Use this for initialization
	void Start () {
		InvokeRepeating("CallLevelFail", 0f, 1f);
	}

	void CallLevelFail(){
	LevelFailCounteValue -= 1;
		// Uses <= so a start value of 0 or less still loads on the first tick; nothing stops the
		// repeat before the scene changes.
		if (LevelFailCounteValue <=0) {
			Debug.Log("CallLevelFail");
			Application.LoadLevel ("LevelFail");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
