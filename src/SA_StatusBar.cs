/*
 * Writes one string to both a title and a shadow TextMesh; the static text property finds the
 * scene's SA_StatusBar, returning empty or ignoring writes when none exists.
 */
using UnityEngine;

public class SA_StatusBar : MonoBehaviour {

	public TextMesh title;
	public TextMesh shadow;


	public void SetText(string text){
		title.text = text;
		shadow.text = text;
	}

	public static string text{
		get{
			SA_StatusBar bar = FindObjectOfType<SA_StatusBar>();	

			if (bar == null) return string.Empty;

			return bar.title.text;
			
		}
		set{
			SA_StatusBar bar = FindObjectOfType<SA_StatusBar>();

			if (bar == null) return;
			bar.SetText(value);

		}
	}
}
