using UnityEngine;

/// <summary>
/// Singleton pattern to easily access this component
/// </summary>
public class LanguageControllerSingleton : MonoBehaviour
{
    static LanguageControllerSingleton instance = null;
    public static LanguageControllerSingleton Instance
    {
        get{ return instance; }
    }
	
	/// <summary>
	/// A second copy, such as one from reloading the scene, destroys its whole GameObject. The
	/// first copy survives scene loads.
	/// </summary>
	void Awake()
	{
		// Singleton pattern
		if(instance != null && instance != this)
		{
            Destroy(this.gameObject);
            return;
        }
		else
		{
            instance = this;
        }
        
		DontDestroyOnLoad(this.gameObject);
	}
}
