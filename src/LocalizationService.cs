using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by key and language from Resources/Localization.txt: a header row KEY, then one column a
/// language, and one tab-separated row a key.
/// </summary>
public class LocalizationService : MonoBehaviour {

	public static LocalizationService LocalizationRef;
	public string Localization = "English";
	string [] Languages;
	Dictionary<string,string[]> TextRows = new Dictionary<string,string[]>();

	void Awake()
	{
		LocalizationRef = this;

		var Lines = Resources.Load<TextAsset>("Localization").text.Split('\n');
		Languages = Lines[0].TrimEnd('\r').Split('\t');
		foreach(var Line in Lines)
		{
			var Cells = Line.TrimEnd('\r').Split('\t');
			TextRows[Cells[0]] = Cells;
		}
	}

	public string GetTextByKeyWithLocalize(string Key_, string Language_)
	{
		return TextRows[Key_][System.Array.IndexOf(Languages,Language_)];
	}
}
