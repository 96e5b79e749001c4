// Stand-in for the iOS Native plugin's iCloud key-value store: values are kept in memory for this run;
// init and reads answer on a later frame. Nothing changes the store from elsewhere, so no change is reported.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class iCloudManager : ISN_Singleton<iCloudManager>
{
	private readonly Dictionary<string, string> values = new Dictionary<string, string>();

	public event Action<ISN_Result> OnCloundInitAction;
	public event Action<iCloudData> OnCloudDataReceivedAction;
	public event Action OnCloundDataChangedAction;

	public void init()
	{
		SdkCallbacks.Run(() =>
		{
			if (OnCloundInitAction != null) OnCloundInitAction(new ISN_Result(SdkCallbacks.Online));
		});
	}

	public void setString(string key, string val)
	{
		values[key] = val;
	}

	public void setFloat(string key, float val)
	{
		values[key] = val.ToString(CultureInfo.InvariantCulture);
	}

	public void setData(string key, byte[] val)
	{
		values[key] = Encoding.UTF8.GetString(val);
	}

	public void requestDataForKey(string key)
	{
		SdkCallbacks.Run(() =>
		{
			string val;
			values.TryGetValue(key, out val);
			if (OnCloudDataReceivedAction != null) OnCloudDataReceivedAction(new iCloudData(key, val));
		});
	}
}
