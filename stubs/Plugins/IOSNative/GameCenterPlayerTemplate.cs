// Stand-in for the iOS Native plugin (Game Center): a player.
using UnityEngine;

public class GameCenterPlayerTemplate
{
	private readonly string id;
	private readonly string name;

	public GameCenterPlayerTemplate(string id, string name)
	{
		this.id = id;
		this.name = name;
	}

	public string playerId
	{
		get { return id; }
	}

	public string alias
	{
		get { return name; }
	}

	public string displayName
	{
		get { return name; }
	}

	public Texture2D avatar
	{
		get { return null; }
	}
}
