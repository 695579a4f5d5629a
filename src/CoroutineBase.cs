using System.Collections;

/// <summary>
/// Handle of one routine run by CoroutineManager.
/// </summary>
public class CoroutineBase
{
	public IEnumerator routine;
	
	// Game time at which a WaitForSeconds yield lets the routine go on.
	public float resumeTime;
	
	public bool isFinished { get; set; }
	
	public bool isRunning()
	{
		return !isFinished;
	}
}
