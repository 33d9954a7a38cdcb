/*
 * Re-raises Unity's trigger enter and exit callbacks as events whose args pair this object with
 * the other collider's object. The events are private, so handlers are added and removed only
 * through the Add and Remove methods. With no handler attached, the callbacks do nothing.
 */
using System;
using UnityEngine;
public class Trigger : MonoBehaviour {
	private event EventHandler<TriggerEnterEventArgs> eventTriggerEnter;
	private event EventHandler<TriggerEnterEventArgs> eventTriggerExit;
	public void AddEnter(EventHandler<TriggerEnterEventArgs> _event_handler)
	{
		eventTriggerEnter += _event_handler;
	}
	public void RemoveEnter(EventHandler<TriggerEnterEventArgs> _event_handler)
	{
		eventTriggerEnter -= _event_handler;
	}
	public void AddExit(EventHandler<TriggerEnterEventArgs> _event_handler)
	{
		eventTriggerExit += _event_handler;
	}
	public void RemoveExit(EventHandler<TriggerEnterEventArgs> _event_handler)
	{
		eventTriggerExit -= _event_handler;
	}
	void OnTriggerEnter(Collider other)
	{
		if (eventTriggerEnter != null)
			eventTriggerEnter(this, new TriggerEnterEventArgs(gameObject, other.gameObject));
	}
	void OnTriggerExit(Collider other)
	{
		if (eventTriggerExit != null)
			eventTriggerExit(this, new TriggerEnterEventArgs(gameObject, other.gameObject));
	}
}
