/*
 * Hint context that identifies a hint by the GameObject that raised it.
 */
using UnityEngine;

public class DefaultHintContext : IHintContext {
	public GameObject GameObject;
	
	public DefaultHintContext() : base() {}
	
	public DefaultHintContext(GameObject gameObject) : base() {
		GameObject = gameObject;
	}	
	
	/// <summary>
	/// True only for another DefaultHintContext holding the same GameObject, or when both hold
	/// null; any other type gives false.
	/// </summary>
	public bool IsEqualsContext(object obj) {
		DefaultHintContext dhc = obj as DefaultHintContext;
		if (dhc == null) { return false; }
		if (GameObject == null && dhc.GameObject == null) {
			return true;
		}
		if(GameObject == null || dhc.GameObject == null) {
			return false;
		}
		return GameObject == dhc.GameObject;
	}
}
