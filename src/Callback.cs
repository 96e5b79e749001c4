/*
 * Calls a method by name on a target GameObject through SendMessage, optionally with an argument
 * fixed when the callback is made. Invoke with an argument sends that one instead.
 */
using UnityEngine;

public class Callback
{
	private GameObject target;
	private string method;
	private object argument;

	public Callback(GameObject target, string method)
		: this(target, method, null)
	{
	}

	public Callback(GameObject target, string method, object argument)
	{
		this.target = target;
		this.method = method;
		this.argument = argument;
	}

	public void Invoke()
	{
		Invoke(argument);
	}

	public void Invoke(object argument)
	{
		target.SendMessage(method, argument, SendMessageOptions.RequireReceiver);
	}
}
