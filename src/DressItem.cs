/*
 * Lets a tap on a dress thumbnail change the princess's dress sprite. Start looks up the object
 * tagged PrincessDress and keeps its sprite. updateSprit raycasts from the mouse position; if the
 * hit object's name equals one of the six entries in spriteName, it sets the dress to the sprite
 * with that same name. Any other name leaves the dress unchanged. changeSprite repeats the same
 * steps as a coroutine and is not started here.
 */
using UnityEngine;
using System.Collections;

public class DressItem : MonoBehaviour {

	public tk2dSprite PrincessDress;
	
	/// <summary>
	/// Each entry serves both as a thumbnail object name and as a sprite name in the dress's
	/// collection, so both must match.
	/// </summary>
	private string[] spriteName = new string[]{"PrinceDress01","PrinceDress02","PrinceDress03","PrinceDress04","PrinceDress05","PrinceDress06"};

	void Start () 
	{
		// Replaces any value set in the inspector, so an object with this tag and a tk2dSprite
		// must exist when Start runs.
		PrincessDress = GameObject.FindGameObjectWithTag ("PrincessDress").GetComponent<tk2dSprite> ();
	}
	
	void Update () 
	{
	}
	
	public void updateSprit()
	{
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			tk2dSprite tk = hit.collider.gameObject.GetComponent<tk2dSprite>();
			Debug.Log ("tk.name = " + tk.name);
			// The chain works like SetSprite(tk.name) limited to the six listed names.
			if(tk.name.Equals(spriteName[0]))
			{
				PrincessDress.SetSprite(spriteName[0]);
			}
			else if(tk.name.Equals(spriteName[1]))
			{
				PrincessDress.SetSprite(spriteName[1]);
			}
			else if(tk.name.Equals(spriteName[2]))
			{
				PrincessDress.SetSprite(spriteName[2]);
			}
			else if(tk.name.Equals(spriteName[3]))
			{
				PrincessDress.SetSprite(spriteName[3]);
			}
			else if(tk.name.Equals(spriteName[4]))
			{
				PrincessDress.SetSprite(spriteName[4]);
			}
			else if(tk.name.Equals(spriteName[5]))
			{
				PrincessDress.SetSprite(spriteName[5]);
			}
		}
	}
	IEnumerator changeSprite()
	{

		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			tk2dSprite tk = hit.collider.gameObject.GetComponent<tk2dSprite>();
			Debug.Log ("tk.name = " + tk.name);
			if(tk.name.Equals(spriteName[0]))
			{
				PrincessDress.SetSprite(spriteName[0]);
			}
			else if(tk.name.Equals(spriteName[1]))
			{
				PrincessDress.SetSprite(spriteName[1]);
			}
			else if(tk.name.Equals(spriteName[2]))
			{
				PrincessDress.SetSprite(spriteName[2]);
			}
			else if(tk.name.Equals(spriteName[3]))
			{
				PrincessDress.SetSprite(spriteName[3]);
			}
			else if(tk.name.Equals(spriteName[4]))
			{
				PrincessDress.SetSprite(spriteName[4]);
			}
			else if(tk.name.Equals(spriteName[5]))
			{
				PrincessDress.SetSprite(spriteName[5]);
			}
		}
		
		yield return new WaitForSeconds (0);
	}
}
