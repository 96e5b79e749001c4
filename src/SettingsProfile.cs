/*
 * Holds one player's settings in memory: the login identity and its credentials, battle speed,
 * city flag visibility, sound and music volumes, and language. The constructor sets every default.
 * The identity type starts as DeviceID. It changes only as a side effect of setting FacebookID,
 * VkID or Email, so whichever of these was assigned last decides it. Tokens and the password never
 * change it. IdentityType has no public setter.
 */
using UnityEngine;

public class SettingsProfile
{
	public enum ProfileIdentity
	{
		None,
		DeviceID,
		FacebookID,
		VkID,
		Email,
	}

	private ProfileIdentity _IdentityType;
	private string _FacebookID;
	private string _FacebookToken;
	private string _VkID;
	private string _VkToken;
	private string _Email;
	private string _Password;

	private float _BattleSpeed;
	private bool _ShowFlagsInCity;
	private float _SoundVolume;
	private float _MusicVolume;
	private GameSettings.Language _Language;

	public SettingsProfile()
	{
		_IdentityType = ProfileIdentity.DeviceID;
		_FacebookID = string.Empty;
		_FacebookToken = string.Empty;
		_VkID = string.Empty;
		_VkToken = string.Empty;
		_Email = string.Empty;
		_Password = string.Empty;
		_BattleSpeed = 1.0f;
		_ShowFlagsInCity = true;
		_SoundVolume = 1.0f;
		_MusicVolume = 1.0f;
		// The configured default language wins. Only when it has no value is the device's system
		// language mapped through GetDravonexLanguage.
		_Language = GameSettings.Instance.DefaultLanguage.HasValue ? GameSettings.Instance.DefaultLanguage.Value :
						GameSettings.GetDravonexLanguage(Application.systemLanguage);
	}

	public ProfileIdentity IdentityType
	{
		get
		{
			return _IdentityType;
		}
	}

	public string FacebookID
	{
		get
		{
			return _FacebookID;
		}
		set
		{
			_FacebookID = value;
			// Any assignment, an empty string included, switches the identity type. The VkID and
			// Email setters likewise overwrite this choice.
			_IdentityType = ProfileIdentity.FacebookID;
		}
	}

	public string FacebookToken
	{
		get
		{
			return _FacebookToken;
		}
		set
		{
			_FacebookToken = value;
		}
	}

	public string VkID
	{
		get
		{
			return _VkID;
		}
		set
		{
			_VkID = value;
			_IdentityType = ProfileIdentity.VkID;
		}
	}

	public string VkToken
	{
		get
		{
			return _VkToken;
		}
		set
		{
			_VkToken = value;
		}
	}

	public string Email
	{
		get
		{
			return _Email;
		}
		set
		{
			_Email = value;
			_IdentityType = ProfileIdentity.Email;
		}
	}

	public string Password
	{
		get
		{
			return _Password;
		}
		set
		{
			_Password = value;
		}
	}

	public float BattleSpeed
	{
		get
		{
			return _BattleSpeed;
		}
		set
		{
			_BattleSpeed = value;
		}
	}

	public bool ShowFlagsInCity
	{
		get
		{
			return _ShowFlagsInCity;
		}
		set
		{
			_ShowFlagsInCity = value;
		}
	}

	public float SoundVolume
	{
		get
		{
			return _SoundVolume;
		}
		set
		{
			_SoundVolume = value;
		}
	}

	public float MusicVolume
	{
		get
		{
			return _MusicVolume;
		}
		set
		{
			_MusicVolume = value;
		}
	}

	public GameSettings.Language Language
	{
		get
		{
			return _Language;
		}
		set
		{
			_Language = value;
		}
	}
}
