using UnityEngine;
using System.Collections;

/// <summary>
/// Generates the Anmation for the UI buttons and text
/// All UI Buttons will Slide to left
/// All scale Buttons will Scale from 0 to 1
/// </summary>
public class MenuAnimationHandler : MonoBehaviour {

	
	/// <summary>
	/// Resting positions are taken once in Awake from the editor layout, before the entry animation
	/// moves anything offscreen.
	/// </summary>
	private float xStartPos; // Base X position 
	private float xTitlePos; // Base title X position
	public GameObject[] obj_SlideBtns; // Buttons will left Slide to Base X position
	public GameObject[] obj_ScaleBtns; // Buttons will scale 0 to 1
	public GameObject obj_Title; // Title of the page
	public GameObject Obj_Of;	// Buttons will Scale With Bounce
	
	#region private methods
	// OUR INITIALIZING METHOD
	void Awake()
	{
		// Every slide button returns to the first button's x, so all of them must share one
		// column; the array must have at least one element.
		xStartPos = obj_SlideBtns[0].transform.localPosition.x;
		if(obj_Title)
		{
		     xTitlePos = obj_Title.transform.localPosition.x;
		}
	} // AWAKE FINISH

	/// <summary>
	/// Menu Entry Animation 
	/// </summary>
	/// <returns>The entry animation.</returns>
	/// <param name="DelayTime">Delay time.</param>
	public IEnumerator onEntryAnimation(float DelayTime =0)
	{
		// Everything is hidden or moved offscreen before the delay so nothing shows in its final
		// place during the wait.
		if(Obj_Of)
		{
		     Obj_Of.transform.localScale = Vector3.zero;
		}
		if(obj_Title)
		{
		   // The title starts 500 units left and slides right, while buttons start 500 units right
		   // and slide left.
		   obj_Title.transform.localPosition = new Vector3(xTitlePos - 500f,
		                                              obj_Title.transform.localPosition.y,
		                                              obj_Title.transform.localPosition.z);
		}
		foreach(GameObject obj in obj_SlideBtns)
		{

		obj.transform.localPosition = new Vector3(xStartPos+500f,
		                                          obj.transform.localPosition.y,
		                                          obj.transform.localPosition.z);
		}
		foreach(GameObject obj in obj_ScaleBtns)
		{
		obj.transform.localScale = Vector3.zero;
		}

		yield return new WaitForSeconds(DelayTime);
		if(obj_Title)
		{
		iTween.MoveTo(obj_Title,iTween.Hash("x",xTitlePos,"time",0.35f,
		                                          "easetype",iTween.EaseType.easeOutBack,"islocal",true));
		// The 0.4 s wait is longer than the 0.35 s tween, so the title settles before the next
		// element moves.
		yield return new WaitForSeconds(0.4f);
		}
		
		if(Obj_Of)
		{
		// Starts at five times its size and bounces down to normal scale.
		Obj_Of.transform.localScale = Vector3.one *5;
		iTween.ScaleTo(Obj_Of,iTween.Hash("scale",Vector3.one,"time",0.5f,
		                                  "easetype",iTween.EaseType.easeOutBounce,"islocal",true));
		yield return new WaitForSeconds(0.25f);
		}
		foreach(GameObject obj in obj_SlideBtns)
		{
		iTween.MoveTo(obj,iTween.Hash("x",xStartPos,"time",0.35f,
											"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		// A 0.15 s step between buttons makes them arrive one after another; with 4 buttons the
		// last starts 0.45 s after the first.
		yield return new WaitForSeconds(0.15f);
		}
		foreach(GameObject obj in obj_ScaleBtns)
		{
		iTween.ScaleTo(obj,iTween.Hash("scale",Vector3.one,"time",0.25f,
											"easetype",iTween.EaseType.easeOutBack,"islocal",true));
		yield return new WaitForSeconds(0.15f);
		}
		yield return new WaitForSeconds(0.15f);

         // The popup state becomes Menu only after the whole sequence has run, so code that checks
         // for Menu waits until the animation is done.
         StaticVariables.mPopUpState = ePOPUP.Menu;
	}

   #endregion

} // CLASS FINISH
