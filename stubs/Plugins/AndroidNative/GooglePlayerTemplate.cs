// Stand-in for the Android Native plugin (Google Play games): a player.
using UnityEngine;

public class GooglePlayerTemplate
{
	private readonly string id;
	private readonly string playerName;

	public GooglePlayerTemplate(string id, string name)
	{
		this.id = id;
		playerName = name;
	}

	public string playerId
	{
		get { return id; }
	}

	public string name
	{
		get { return playerName; }
	}

	public bool hasIconImage
	{
		get { return false; }
	}

	public Texture2D icon
	{
		get { return null; }
	}

	public Texture2D image
	{
		get { return null; }
	}
}
