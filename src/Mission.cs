using UnityEngine;

/// <summary>
/// Base for all missions; levelAchieved indexes each subclass's per-level limit arrays, so it must
/// stay below maxLevel while enabled.
/// </summary>
[System.Serializable]
public abstract class Mission
{
	public string name;
	public string key;
	
	public bool _enabled;
	public int difficulty;
	public int medalReward;
	
	public int levelAchieved;
	public int maxLevel;
	
	public string iconFilename;
	
	public LevelInfo levelData;
	
	public Mission ()
	{
		_enabled = false;
	}
	
	public bool enabled {
		get { return _enabled; }
	}
	
	public abstract string GetDescription ();
	public virtual string GetProgress ()
	{
		return string.Empty;
	}
	
	/// <summary>
	/// Subclasses call this first and then subscribe; levelData must be set before Enable.
	/// </summary>
	public virtual void Enable ()
	{
		_enabled = true;
	}
	public virtual void Disable ()
	{
		_enabled = false;
	}
}
