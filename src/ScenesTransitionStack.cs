/*
 * Keeps a navigation history whose bottom entry is "MainScene". Push returns to an existing entry
 * instead of duplicating it: [MainScene, A, B] followed by Push("A") gives [MainScene, A], and
 * then Push("C") gives [MainScene, A, C]. Pull and Pick never go below the root and return null at
 * depth one.
 */
using System.Collections.Generic;

public class ScenesTransitionStack
{
	private List<string> historyStack = new List<string> ();

	public ScenesTransitionStack ()
	{
		historyStack.Add ("MainScene");
	}

	public void Push (string sceneName)
	{
		if (!rollBack (sceneName)) {
			historyStack.Add (sceneName);
		}
	}

	public string Pull ()
	{
		if (historyStack.Count > 1) {
			removeLast ();
			// Pull drops the current top and returns the new top, the scene to go back to.
			return getLast ();
		}
		return null;
	}

	public string Pick ()
	{
		if (historyStack.Count > 1) {
			return historyStack [historyStack.Count - 2];
		}
		return null;
	}

	public int GetDepth ()
	{
		return historyStack.Count;
	}

	public void Clear ()
	{
		historyStack.Clear ();
		historyStack.Add ("MainScene");
	}
	
	private bool rollBack (string sceneName)
	{
		int pos = historyStack.IndexOf (sceneName);
		if (pos != -1) {
			historyStack.RemoveRange (pos + 1, historyStack.Count - pos - 1);
		}
		return (-1 != pos);
	}

	private string getLast ()
	{
		return historyStack.Count > 0 ? historyStack [historyStack.Count - 1] : null;
	}
	
	private void removeLast ()
	{
		if (historyStack.Count > 0) {
			historyStack.RemoveAt (historyStack.Count - 1);
		}
	}
}
