/*
 * Serializable pair of an event type and a message, empty by default.
 */
using UnityEngine;

[System.Serializable]
public class QuiEvent {
	public QuiEventType _Type;
	public string _Message = string.Empty;
}
