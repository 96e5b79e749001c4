/*
 * Writes console messages through UnityEngine.Debug and marks each one with its severity. Its
 * constructor is protected, so it is reached as Singleton<DebugController>.Instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// Value type that only wraps a message string.
/// </summary>
public struct DebugMessage {

	public string Text;
	public DebugMessage (string text) {
		Text = text;
	}
}

public class DebugController : Singleton <DebugController> {

	private HashSet <LogTag> allowedTags;
	private HashSet <LogTag> deniedTags;

	private bool withoutTags;

	/// <summary>
	/// Starts with a fixed set of allowed storyline tags, an empty set of denied tags, and
	/// withoutTags set to true.
	/// </summary>
	protected DebugController () {
		allowedTags = new HashSet<LogTag> { LogTag.Storyline, LogTag.StorylineCondition,
											LogTag.StorylineCriterion, LogTag.ScenarioItem};
		deniedTags = new HashSet<LogTag> ();
		withoutTags = true;
	}

	protected override void Init (GameObject root) {
	}

	#region Log methods

	/// <summary>
	/// Each method prepends a severity label: Log("x") prints "[LOG] x", LogWarning prints
	/// "[WARNING] x" and LogError prints "[ERROR] x".
	/// </summary>
	public void Log (string text, params LogTag[] tags) {
		text = "[LOG] " + text;

		UnityEngine.Debug.Log (text);
	}

	public void LogWarning (string text, params LogTag[] tags) {
		text = "[WARNING] " + text;

		UnityEngine.Debug.LogWarning (text);
	}

	public void LogError (string text, params LogTag[] tags) {
		text = "[ERROR] " + text;

		UnityEngine.Debug.LogError (text);
	}

	#endregion

	#region Routine

	private bool IsContainsAllowedTag (LogTag[] tags) {
		if (allowedTags == null || allowedTags.Count == 0)
			return withoutTags;

		foreach (LogTag tag in tags) {
			if (allowedTags.Contains (tag))
				return true;
		}
		return false;
	}

	private bool IsContainsDeniedTag(LogTag[] tags) {
		foreach (LogTag tag in tags) {
			if (deniedTags != null && deniedTags.Contains(tag))
				return true;
		}
		return false;
	}

	#endregion
}
