/*
 * Records which of four named items have been changed at least once and reports whether all four
 * have. Flags only go from false to true, so once complete, every later call returns true. Names
 * outside the four change nothing.
 */
using UnityEngine;

public class CheckLevelComplete : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Example: calls for the neckalce, tiara and baby dress each return false; a following hair
	/// clip call returns true.
	/// </summary>
	public bool LevelUpAfterAllChanges(string name)
	{
		bool levelCheck = false;

		if(name.Equals(PrincessNeckalce))
		{
			pNeckalace = true;
		}
		else if(name.Equals(PrincessTiara))
		{
			pTiara = true;
		}
		else if(name.Equals (BabyDress))
		{
			bDress = true;
		}
		else if(name.Equals (BabyHairClip))
		{
			bHairClip = true;
		}

		if(pNeckalace && pTiara && bDress && bHairClip)
		{
			levelCheck = true;
		}
		else{
			levelCheck = false;
		}
		return levelCheck;
	}

	private bool pNeckalace;
	private bool pTiara ;
	private bool bDress;
	private bool bHairClip;

	private string PrincessNeckalce = "PrincessNeckalce" ;
	private string PrincessTiara = "PrincessTiara" ;
	private string BabyDress = "BabyDress";
	private string BabyHairClip = "BabyHairClip" ;
}
