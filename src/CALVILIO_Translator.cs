using System.Collections.Generic;
using System.Xml;

/// <summary>
/// The game's texts in the chosen language, read from the TranslationDATAS XML:
/// &lt;languages&gt;&lt;English&gt;&lt;string name="key"&gt;text&lt;/string&gt;...&lt;/English&gt;...&lt;/languages&gt;,
/// one element per language name of CALVILIO_GameView.sLanguages. A key the chosen language lacks
/// is taken from the first language, and a key no language has comes back as the key itself.
/// </summary>
public class CALVILIO_Translator
{
    Dictionary<string, string> dictStrings = new Dictionary<string, string>();

    /// <summary>
    /// web is not used: the text is always given directly.
    /// </summary>
    public CALVILIO_Translator(string xmlText, string languageName, bool web)
    {
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(xmlText);
        XmlNode firstLanguage = xmlDoc.DocumentElement.FirstChild;
        if (firstLanguage != null)
        {
            readStrings(firstLanguage);
        }
        XmlNode language = xmlDoc.DocumentElement.SelectSingleNode(languageName);
        if (language != null && language != firstLanguage)
        {
            readStrings(language);
        }
    }

    void readStrings(XmlNode language)
    {
        foreach (XmlNode node in language.SelectNodes("string"))
        {
            dictStrings[node.Attributes["name"].Value] = node.InnerText;
        }
    }

    public string getString(string key)
    {
        string value;
        if (dictStrings.TryGetValue(key, out value))
        {
            return value;
        }
        return key;
    }
}
