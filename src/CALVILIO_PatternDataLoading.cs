/*
 * Reads the pattern table from the Info/Patterns text resource once, at construction. The first
 * meaningful line gives the pattern count. Each pattern then has a '~'-separated line of integer
 * parameters, whose first value is the number of rows that follow, and those rows hold
 * tab-separated integers. Results land in nPatternParams[pattern] and
 * nPatternDatas[pattern][row][column], with comment and blank lines dropped by the shared line
 * reader.
 */
using System;
using UnityEngine;
using System.IO;

public class CALVILIO_PatternDataLoading
{

    private TextAsset FileInputDatas;
    private StringReader StrRdr;
    public int nTotalPatternCount;
    public int[][] nPatternParams;
    public int[][][] nPatternDatas;

    public CALVILIO_PatternDataLoading()
    {
        // Resources.Load returns null when the asset is missing, so the file must be present
        // before FileInputDatas.text is read.
        FileInputDatas = (TextAsset)Resources.Load("Info/Patterns", typeof(TextAsset));
        StrRdr = new StringReader(FileInputDatas.text);
        nTotalPatternCount = int.Parse(GetLinesDatas());
        nPatternParams = new int[nTotalPatternCount][];
        nPatternDatas = new int[nTotalPatternCount][][];

        for (int i = 0; i < nTotalPatternCount; i++)
        {
            string[] strParams = GetLinesDatas().Split(new char[] { '~' });
            nPatternParams[i] = new int[strParams.Length];

            int t;

            for (t = 0; t < strParams.Length; t++)
            {
                nPatternParams[i][t]= int.Parse(strParams[t]);
            }

            // The first parameter sets how many row lines belong to this pattern; a non-integer
            // cell in any line makes int.Parse throw.
            string[] strPatternDatas = readLinesBasedGivenCount(int.Parse(strParams[0]));
            nPatternDatas[i] = new int[strPatternDatas.Length][];
            for (int indx = 0; indx < strPatternDatas.Length; indx++)
            {
                string[] strCurDatas = strPatternDatas[indx].Split(new char[] { '\t' });
                nPatternDatas[i][indx] = new int[strCurDatas.Length];
                for (int j = 0; j < strCurDatas.Length; j++)
                {
                    nPatternDatas[i][indx][j]= int.Parse(strCurDatas[j]);
                }
            }
        }
    }

    /// <summary>
    /// Reads count lines through GetLinesDatas into an array of exactly that size.
    /// </summary>
    private string[] readLinesBasedGivenCount(int count)
    {
        int nReadCount = 0;
        string str;
        string[] allData = new string[count];
        for (int i = 0; i < count; i++)
        {
            str = GetLinesDatas();
            if (str == null && str.Length == 0)
            {
                break;
            }
            allData[nReadCount] = str;
            nReadCount++;
        }
        return allData;
    }

    private string GetLinesDatas()
    {
        // Returns the next line, skipping lines that start with "//" and empty lines.
        String line = null;

        do
        {
            line = StrRdr.ReadLine();
        }
        while (line != null && (line.StartsWith("//") || line.Length == 0));

        // Close the reader once there are no more lines.
        if (line == null)
        {
            StrRdr.Close();
        }

        return line;
    }
}
