using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The state machine shared by every client. States are registered per client type, one instance
/// each; the client itself holds its current and previous state.
/// </summary>
public class TFSM
{
	private static TFSM instance;
	
	private Dictionary<Type, Dictionary<Type, TFSMState>> states = new Dictionary<Type, Dictionary<Type, TFSMState>>();
	
	public static TFSM Instance
	{
		get
		{
			if(instance == null)
			{
				instance = new TFSM();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// Registering a state that is already there keeps the existing instance, as every spawned
	/// enemy registers its states again.
	/// </summary>
	public void RegisterState<T>(Type clientType) where T : TFSMState, new()
	{
		Dictionary<Type, TFSMState> clientStates;
		if(!states.TryGetValue(clientType, out clientStates))
		{
			clientStates = new Dictionary<Type, TFSMState>();
			states[clientType] = clientStates;
		}
		if(!clientStates.ContainsKey(typeof(T)))
		{
			clientStates[typeof(T)] = new T();
		}
	}
	
	/// <summary>
	/// Leaves the current state and enters the new one at once. CurrentState is set before the
	/// entry hook runs, so the hook may itself switch again. A state not registered for the
	/// client's type is an error and changes nothing.
	/// </summary>
	public void SetState(ITFSMClient client, Type stateType)
	{
		Dictionary<Type, TFSMState> clientStates;
		TFSMState next = null;
		if(stateType == null || !states.TryGetValue(client.GetType(), out clientStates) || !clientStates.TryGetValue(stateType, out next))
		{
			Debug.LogError("TFSM: state " + stateType + " is not registered for " + client.GetType());
			return;
		}
		
		TFSMState previous = client.CurrentState;
		if(previous != null)
		{
			previous.ExecutionDone(client);
		}
		client.PreviousState = previous;
		client.CurrentState = next;
		next.PrepareToExecute(client);
	}
	
	/// <summary>
	/// Executes logic on the current state if any is set, and switches to the state it returns.
	/// </summary>
	public void Execute(ITFSMClient client)
	{
		TFSMState current = client.CurrentState;
		if(current == null)
		{
			return;
		}
		Type next = current.ExecuteStateLogic(client);
		if(next != null)
		{
			SetState(client, next);
		}
	}
}
