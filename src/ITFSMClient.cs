/// <summary>
/// An object driven by TFSM. The machine keeps nothing per object: the current and the previous
/// state live on the client.
/// </summary>
public interface ITFSMClient
{
	TFSMState CurrentState { get; set; }
	TFSMState PreviousState { get; set; }
}
