/*
 * Plays a pop-up panel's entry animation. Every listed button is shrunk to zero, then after the
 * delay each one is scaled up in turn, 0.15 s apart. After a final 0.25 s, the shared
 * StaticVariables.mPopUpState is set to the given state, which lets MenuHandler respond to that
 * panel's buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuPopUPAnimations : MonoBehaviour {

    float xStartPos;
    public GameObject[] obj_ScaleBtns;
    

    public IEnumerator onEntryAnimation(ePOPUP mState,float DelayTime=0f)
    {  
        foreach (GameObject scaleObj in obj_ScaleBtns)
        {
            scaleObj.transform.localScale = Vector3.zero;
        }
        yield return new WaitForSeconds(DelayTime);
        foreach (GameObject scaleObj in obj_ScaleBtns)
        {

            iTween.ScaleTo(scaleObj, iTween.Hash("scale", Vector3.one, "time", 0.25f, "easetype", iTween.EaseType.easeOutBack, "islocal", true));
            yield return new WaitForSeconds(0.15f);
        }
        yield return new WaitForSeconds(0.25f);
        StaticVariables.mPopUpState = mState;
    }


	
}
