/// <summary>
/// One state of a TFSM client. A single instance serves every client of a type, so per-object data
/// belongs on the client.
/// </summary>
public abstract class TFSMState
{
	/// <summary>
	/// Entry hook, run by TFSM.SetState as soon as the state becomes current.
	/// </summary>
	public virtual void PrepareToExecute(ITFSMClient client)
	{
	}
	
	/// <summary>
	/// Runs on each TFSM.Execute; returns the type of the next state, or null to stay.
	/// </summary>
	public abstract System.Type ExecuteStateLogic(ITFSMClient client);
	
	/// <summary>
	/// Exit hook, run by TFSM.SetState before the next state becomes current.
	/// </summary>
	public virtual void ExecutionDone(ITFSMClient client)
	{
	}
}
