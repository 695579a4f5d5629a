using UnityEngine;

/// <summary>
/// Base for all missions; levelAchieved indexes each subclass's per-level limit arrays, so it must
/// stay below maxLevel while enabled.
/// </summary>
[System.Serializable]
public abstract class Mission
{
	/// <summary>
	/// The medal a mission gives, as stored in medalReward; the sprites are medal1 to medal3.
	/// </summary>
	public enum Medal
	{
		Bronze = 1,
		Silver = 2,
		Gold = 3
	}
	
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
