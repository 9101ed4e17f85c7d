using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads a text resource as a list of values. Values are separated by spaces, tabs, commas or
/// '~'; empty lines and lines starting with "//" are skipped.
/// </summary>
public class CALVILIO_File
{
    public List<string> readFile(string resourcePath)
    {
        TextAsset FileInputDatas = (TextAsset)Resources.Load(resourcePath, typeof(TextAsset));
        List<string> values = new List<string>();
        StringReader StrRdr = new StringReader(FileInputDatas.text);
        String line;
        while ((line = StrRdr.ReadLine()) != null)
        {
            if (line.StartsWith("//"))
            {
                continue;
            }
            values.AddRange(line.Split(new char[] { ' ', '\t', ',', '~' }, StringSplitOptions.RemoveEmptyEntries));
        }
        StrRdr.Close();
        return values;
    }
}
