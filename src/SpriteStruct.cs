/*
 * Holds the settings for drawing one sprite: atlas and sprite name, size, and an optional
 * position, rotation and tint. Eight constructors cover the mixes of these optional values. Any
 * value a constructor leaves out falls back to a null position, zero rotation and white color. The
 * values are then read back through getters only.
 */
using UnityEngine;

public class SpriteStruct
{
    private string atlasName;
	private string spriteName;
	private int width;
	private int heigth;
	private Index2 position;
	private Color color;
	private float rotate;

    public SpriteStruct(string atlasName, string spriteName, int width, int heigth)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        // A null position, not a zero Index2, means no position was given, so code reading
        // Position has to allow for null.
        this.position = null;
        // White is the default tint whenever a constructor takes no color argument.
        this.color = Color.white;
        this.rotate = 0;
    }

    public SpriteStruct(string atlasName, string spriteName, int width, int heigth, Index2 position)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        this.position = position;
        this.rotate = 0;
        this.color = Color.white;
    }

    public SpriteStruct(string atlasName, string spriteName, int width, int heigth, Color color)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        this.position = null;
        this.rotate = 0;
        this.color = color;
    }

    /// <summary>
    /// A bare numeric fifth argument such as 45 binds to this overload, because an int converts to
    /// float but not to Index2 or Color.
    /// </summary>
    public SpriteStruct(string atlasName, string spriteName, int width, int heigth, float rotate)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        this.position = null;
        this.rotate = rotate;
        this.color = Color.white;
    }

    public SpriteStruct(string atlasName, string spriteName, int width, int heigth, Index2 position, float rotate)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        this.position = position;
        this.rotate = rotate;
        this.color = Color.white;
    }

    public SpriteStruct(string atlasName, string spriteName, int width, int heigth, Index2 position, Color color)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        this.position = position;
        this.rotate = 0;
        this.color = color;
    }

    /// <summary>
    /// Only this constructor takes all three optional values; the others are shorthands that fill
    /// in the defaults for whatever they omit.
    /// </summary>
    public SpriteStruct(string atlasName, string spriteName, int width, int heigth, Index2 position, float rotate, Color color)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        this.position = position;
        this.rotate = rotate;
        this.color = color;
    }

    public SpriteStruct(string atlasName, string spriteName, int width, int heigth, float rotate, Color color)
    {
        this.atlasName = atlasName;
        this.spriteName = spriteName;
        this.width = width;
        this.heigth = heigth;
        this.position = null;
        this.rotate = rotate;
        this.color = color;
    }

    /// <summary>
    /// The fields are private and have no setters, so they are never reassigned after construction.
    /// </summary>
    public string AtlasName { get { return this.atlasName; } }
	public string SpriteName { get { return this.spriteName; } }
	public int Width { get { return this.width; } }
	public int Heigth { get { return this.heigth; } }
	public Index2 Position { get { return this.position; } }
	public Color Color { get { return this.color; } }
	public float Rotate { get { return this.rotate; } }

}
