/*
 * Drives the level-select map. Start seeds missing PlayerPrefs defaults, clamps the unlocked count
 * to 15, moves this object over the furthest unlocked level and reveals the unlocked entries.
 * Update turns a released mouse click into a physics raycast and matches the hit collider's name
 * against "LevelN". It stores N as ClickedLevel, which LevelCompleteScript later compares with
 * UnLockedLevels. After a short delay it loads the Loading scene with the mapped scene name in
 * Loading.LevelToLoad. Escape and the back button return to CharSel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {
	
	/// <summary>
	/// AllLevels and LockedLevels are indexed in parallel, so entry i of each is the unlocked and
	/// locked marker for the same slot. Start indexes both up to UnLockedLevels − 1, so each array
	/// needs at least 15 entries.
	/// </summary>
	public GameObject[] AllLevels;
	public GameObject[] LockedLevels;
	

	// Use this for initialization
	void Start () {
		
		// Only missing keys are set, so existing progress is kept; a fresh install starts with one
		// level unlocked.
		if(!PlayerPrefs.HasKey("UnLockedLevels")){
			PlayerPrefs.SetInt("UnLockedLevels", 1);
		}

        if (!PlayerPrefs.HasKey("secondAsstdone"))
        {
            PlayerPrefs.SetInt("secondAsstdone", 0);
		}
        if (!PlayerPrefs.HasKey("ThirdAsstdone"))
        {
            PlayerPrefs.SetInt("ThirdAsstdone", 0);
        }
        if (!PlayerPrefs.HasKey("FourthAsstdone"))
        {
            PlayerPrefs.SetInt("FourthAsstdone", 0);
        }
        if (PlayerPrefs.GetInt("UnLockedLevels") >= 15)
        {
            PlayerPrefs.SetInt("UnLockedLevels", 15);
        }
        if (!PlayerPrefs.HasKey("BossAsst"))
        {
            PlayerPrefs.SetInt("BossAsst", 0);
        }
		// The index is UnLockedLevels − 1 because the count is 1-based. With 3 unlocked, the
		// object is placed 2 units above AllLevels[2]'s local position, at z −7.49.
		transform.position = new Vector3(AllLevels[PlayerPrefs.GetInt("UnLockedLevels")-1].transform.localPosition.x,AllLevels[PlayerPrefs.GetInt("UnLockedLevels")-1].transform.localPosition.y + 2,-7.49f);

		// Slots with an index below the unlocked count are switched to their unlocked marker; the
		// rest keep whatever active state the scene gives them.
		for (int CountLevel = 0; CountLevel < PlayerPrefs.GetInt("UnLockedLevels"); CountLevel++) {
			AllLevels[CountLevel].SetActive(true);
			LockedLevels[CountLevel].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("CharSel");
        }

		// Selection happens on button release. Physics.Raycast needs 3D colliders on the level
		// markers, and the click sound plays for any hit while MusicBool is 1, even on a collider
		// that matches no level.
		if (Input.GetMouseButtonUp(0)) {


            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast (ray, out hit)) {

                if (PlayerPrefs.GetInt("MusicBool") == 1)
                {
                    SoundController.Static.PlayClickSound();
                }

                for (int CountLevel = 0; CountLevel <= AllLevels.Length; CountLevel++)
                {
                    
                    // Matching is by GameObject name, so each marker must be named exactly "Level"
                    // followed by its slot number; renaming one in the scene breaks its selection.
                    if (hit.collider.gameObject.name == "Level" + CountLevel)
                    {

                        // ClickedLevel holds the collider's slot number N, not the scene number
                        // chosen below.
                        PlayerPrefs.SetInt("ClickedLevel", CountLevel);
                        iTween.PunchScale(hit.collider.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time", 0.5));
                        Debug.DrawRay(ray.origin, ray.direction * 100, Color.red);

                        // Every fifth slot (5, 10, 15, 20) opens an assistant level, and slot 25
                        // opens the boss. Any other slot N loads scene Level(N − ⌊N/5⌋), which
                        // skips the special slots: slot 7 loads Level6, slot 12 loads Level10 and
                        // slot 24 loads Level20.
                        if (CountLevel == 5)
                        {
                            Debug.Log("AsstLevel1");
                            Loading.LevelToLoad = "AssistantLevel1";
                            // The 0.6 s delay outlasts the 0.5 s punch-scale tween, so the click
                            // animation finishes before the scene changes.
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 10)
                        {
                            Debug.Log("AsstLevel2");
                            Loading.LevelToLoad = "AssistantLevel2";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 15)
                        {
                            Debug.Log("AsstLevel3");
                            Loading.LevelToLoad = "AssistantLevel3";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 20)
                        {
                            Debug.Log("AsstLevel4");
                            Loading.LevelToLoad = "AssistantLevel4";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 25)
                        {
                            Debug.Log("Boss");
                            Loading.LevelToLoad = "BossLevel";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 1)
                        {
                            Loading.LevelToLoad = "Level" + CountLevel;
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 6)
                        {
                            Loading.LevelToLoad = "Level5";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 11)
                        {
                            Loading.LevelToLoad = "Level9";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 16)
                        {
                            Loading.LevelToLoad = "Level13";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 21)
                        {
                            Loading.LevelToLoad = "Level17";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 2)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level2";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 3)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level3";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 4)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level4";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 7)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level6";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 8)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level7";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 9)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level8";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 12)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level10";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 13)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level11";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 14)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level12";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 17)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level14";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 18)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level15";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 19)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level16";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 22)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level18";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 23)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level19";
                            Invoke("CallNextPage", 0.6f);
                        }
                        else if (CountLevel == 24)
                        {
                            Debug.Log("LevelClicked" + CountLevel);
                            Loading.LevelToLoad = "Level20";
                            Invoke("CallNextPage", 0.6f);
                        }
                    }
                    else
                    {
                        // Debug.DrawRay only draws in the Scene view; non-matching names draw the
                        // ray white, and a match draws it red.
                        Debug.DrawRay(ray.origin, ray.direction * 100, Color.white);
                    }
                }
            }
		}
	}
	
	/// <summary>
	/// The target scene must already be in Loading.LevelToLoad when this runs; Update sets it
	/// before each Invoke.
	/// </summary>
	void CallNextPage(){
		Application.LoadLevel ("Loading");
	}

    /// <summary>
    /// Called with a button's string. BackBtn goes straight to CharSel without the Loading scene,
    /// and UnlockAllLevels only logs.
    /// </summary>
    public void ButtonActions(string Button)
    {
        if (Button == "BackBtn")
        {

            SoundController.Static.PlayClickSound();
            Debug.Log("Back");
            Application.LoadLevel("CharSel");
        }
        if (Button == "UnlockAllLevels")
        {
            Debug.Log("UnlockallLEvels");
        }
    }
}
