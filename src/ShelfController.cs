using UnityEngine;

/// <summary>
/// Placeholder with no behaviour yet.
/// </summary>
public class ShelfController : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
	
	public void AnimateShelfItems()
	{
	}

}
