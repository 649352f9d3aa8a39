/*
 * Fills translate once, when the class is first used, from every string element of the strings
 * resource, keyed by its name attribute; a repeated name keeps its last value.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

// textes du jeu, lus dans Resources/strings.xml
public class TextManager {

	public static Dictionary<string, string> translate = charger ();

	static Dictionary<string, string> charger () {
		Dictionary<string, string> textes = new Dictionary<string, string> ();
		foreach (XElement e in XDocument.Parse (Resources.Load<TextAsset> ("strings").text).Root.Elements ("string")) {
			textes [(string)e.Attribute ("name")] = e.Value;
		}
		return textes;
	}
}
