using System;
using UnityEngine;
using System.IO;

/// <summary>
/// Reads the game's data tables from Resources/Info into static fields when constructed: the
/// object table, the heroes, the robbers and the store, deals and free purchase items. Each file
/// holds a row count, then that many '~'-separated rows; empty lines and lines starting with
/// "//" are skipped.
/// </summary>
public class CALVILIO_FileReading
{
    public static string[] data;
    public static int nobjLen;
    public static string[] HeroDatas;
    public static int nHeroTotCount;
    public static string[] AIPlayerDatas;
    public static int nAIPlayerCount;
    public static string[] purchaseItemsDatas_store;
    public static int nPurchaseItemsCount_store;
    public static string[] purchaseItemsDatas_Deals;
    public static int nPurchaseItemsCount_Deals;
    public static string[] purchaseItemsDatas_Free;
    public static int nPurchaseItemsCount_Free;

    private StringReader StrRdr;

    public CALVILIO_FileReading()
    {
        data = readRows("Info/ObjectDatas");
        nobjLen = data.Length;
        HeroDatas = readRows("Info/HeroDatas");
        nHeroTotCount = HeroDatas.Length;
        AIPlayerDatas = readRows("Info/AIPlayerDatas");
        nAIPlayerCount = AIPlayerDatas.Length;
        purchaseItemsDatas_store = readRows("Info/PurchaseItems_Store");
        nPurchaseItemsCount_store = purchaseItemsDatas_store.Length;
        purchaseItemsDatas_Deals = readRows("Info/PurchaseItems_Deals");
        nPurchaseItemsCount_Deals = purchaseItemsDatas_Deals.Length;
        purchaseItemsDatas_Free = readRows("Info/PurchaseItems_Free");
        nPurchaseItemsCount_Free = purchaseItemsDatas_Free.Length;
    }

    /// <summary>
    /// A missing resource or a file shorter than its count throws here.
    /// </summary>
    private string[] readRows(string path)
    {
        TextAsset FileInputDatas = (TextAsset)Resources.Load(path, typeof(TextAsset));
        StrRdr = new StringReader(FileInputDatas.text);
        string[] rows = new string[int.Parse(GetLinesDatas())];
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i] = GetLinesDatas().Trim();
        }
        StrRdr.Close();
        return rows;
    }

    private string GetLinesDatas()
    {
        // Returns the next line, skipping lines that start with "//" and empty lines.
        String line = null;

        do
        {
            line = StrRdr.ReadLine();
        }
        while (line != null && (line.StartsWith("//") || line.Trim().Length == 0));

        return line;
    }
}
