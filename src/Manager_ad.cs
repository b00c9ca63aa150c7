using UnityEngine;

public class Manager_ad : MonoBehaviour
{
	protected static Manager_ad instance;
	
	public static Manager_ad Instance
	{
		get
		{
			if(instance == null)
			{
				// On first access, the instance is found by a scene search. If none exists, the
				// error is logged and null is returned.
				instance = (Manager_ad)FindObjectOfType(typeof(Manager_ad));
				
				if (instance == null)
				{
					Debug.LogError("Manager_ad Instance Error");
				}
			}
			
			return instance;
		}
	}
	
	void Awake ()
	{
		// This object survives scene loads, keeping the cached instance valid.
		DontDestroyOnLoad(this);
	}
}
