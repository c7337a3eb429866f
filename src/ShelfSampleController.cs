/*
 * Shows one of four shelf groups at a time. Each public show method hides all four through
 * HideAll, activates its own group and plays a click if a tagged SoundManager exists. All four
 * GameObject fields must be assigned for HideAll to run.
 */
using UnityEngine;

public class ShelfSampleController : MonoBehaviour {
	
	public GameObject princesTiaras;
	public GameObject princesNeclases;
	public GameObject babyDresses;
	public GameObject babyHairClipes;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void  HideAll ()
	{
		princesTiaras.SetActive(false);
		princesNeclases.SetActive(false);
		babyDresses.SetActive(false);
		babyHairClipes.SetActive(false);
	
	}
	
	private void  clickSound ()
	{
		// The sound is optional: without a SoundsManager-tagged object or its SoundManager, the
		// click is skipped and the group still switches.
		if(GameObject.FindGameObjectWithTag("SoundsManager") != null)
			if(GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>() != null)
		GameObject.FindGameObjectWithTag("SoundsManager").GetComponent<SoundManager>().Click();
	}		
		
	
	
	public void  showPrincessTiara ()
	{
		HideAll ();
		
		princesTiaras.SetActive(true);
		
		clickSound();
	}
	
	public void  showPrincessNeclas ()
	{
		HideAll ();
		
		princesNeclases.SetActive(true);
		
		clickSound();
	}
	
	public void  showBabyDress ()
	{
		HideAll ();
		
		babyDresses.SetActive(true);
		
		clickSound();
	}
	
	public void  showBabyHairClip ()
	{
		HideAll ();
		
		babyHairClipes.SetActive(true);
		
		clickSound();
	}
}
