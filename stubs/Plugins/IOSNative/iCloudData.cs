// Stand-in for the iOS Native plugin (iCloud key-value store): the value received for a key.
using System.Globalization;
using System.Text;

public class iCloudData
{
	private readonly string dataKey;
	private readonly string value;

	public iCloudData(string key, string value)
	{
		dataKey = key;
		this.value = value;
	}

	public string key
	{
		get { return dataKey; }
	}

	public bool IsEmpty
	{
		get { return value == null; }
	}

	public string stringValue
	{
		get { return value; }
	}

	public byte[] bytesValue
	{
		get { return value == null ? null : Encoding.UTF8.GetBytes(value); }
	}

	public float floatValue
	{
		get
		{
			float result;
			return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : 0f;
		}
	}
}
