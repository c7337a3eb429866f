using UnityEngine;

/// <summary>
/// Holds every tool in the level; the level is complete once each one is done.
/// </summary>
public class ToolsController : MonoBehaviour
{
	public ToolInfo[] toolsCollection;
	public HUD Hud;
	

	void Start ()
	{
 
	}


	//call from outside to update tool complting status
	public bool CheckForlevelComplete ()
	{
		if(IsLevelComplete())
		{		
				Hud.LevelCompleteEffetcs();
				return true;
		}
		
		return false;
	}


	// loop on all tools to check is there any which is not completed vise versa
	private bool  IsLevelComplete ()
	{
	
		int counter = 0;
		
		// With an empty array the count is 0 and matches the length, so the level counts as
		// complete.
		for (int i=0; i<toolsCollection.Length; i++) 
		{
		
				if(toolsCollection[i].isDone)
				counter++;	
		
		}
		
		if(counter.Equals(toolsCollection.Length))
		return true;
		
		return false;
	}

}
