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
		// A copy from a later load of the scene goes; the first survives scene loads, keeping the
		// cached instance valid.
		if (Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(this);
	}
}
