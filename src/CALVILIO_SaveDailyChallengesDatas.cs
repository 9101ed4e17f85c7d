using System;
using System.IO;
using UnityEngine;
using SQLite4Unity3d;

//Save DailyChallenge data in Sqlite database.
public class CALVILIO_SaveDailyChallengesDatas {

	SQLiteConnection pSql;                          // database connection file
	
	string dbName = "DCinfo.db";

	/// <summary>
	/// Opens or seeds DCinfo.db, then makes sure the byte-array table exists. CreateFlags.None adds
	/// no implicit key or index.
	/// </summary>
	public CALVILIO_SaveDailyChallengesDatas(){
		
		DBSettings (dbName);
		pSql.CreateTable<SQL_ByteArrayTab> (CreateFlags.None);
		
	}
	
	/// <summary>
	/// A database packed inside the Android APK cannot be opened in place, so on first run it is
	/// copied from StreamingAssets to persistent storage.
	/// </summary>
	void DBSettings (string DatabaseName){
		
		string filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
		if (!File.Exists(filepath))
		{
			Debug.Log("Database not in Persistent path ");
			// if it doesn't ->
			// open StreamingAssets directory and load the db -> 
			var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);  
			// this is the path to your StreamingAssets in android
			while (!loadDb.isDone) { }  
			File.WriteAllBytes(filepath, loadDb.bytes);
			Debug.Log("Database written");
		}
		
		var dbPath = filepath;
		
		// The Create flag lets SQLite make an empty file if no copy was written.
		pSql = new SQLiteConnection(dbPath,SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create,false);                                                 
	}
	
	/// <summary>
	/// After this call the table exists again only when a new instance runs its constructor.
	/// </summary>
	public void dropTable(){
		
		pSql.DeleteAll<SQL_ByteArrayTab> ();
		pSql.DropTable <SQL_ByteArrayTab> ();
	}

	//Inserting the data row in the Sqlite database.
	public void insertTableInfo(int _leveID, int _type, byte[] _byteData){
		
		pSql.Insert (new SQL_ByteArrayTab (){
			LevelID = _leveID,
			Type = _type,
			byteArray = _byteData
		});
	}
	
	//Update the data row in the Sqlite database.
	public void updateTableInfo(int _leveID, int _type, byte[] _byteData){
		
		// Changes every row matching the level and type. When none match nothing is written, so a
		// new pair needs insertTableInfo.
		string qry = "update SQL_ByteArrayTab set byteArray = ? where LevelID = ? and Type = ?";
		
		pSql.Execute (qry,_byteData,_leveID,_type);
	}
	
	//For checking wether this row was already there in the Dtabase or not.
	public bool isAlreadyPresent(int _leveID, int _type){
		
		var sql0 = pSql.Table<SQL_ByteArrayTab> ();
		
		int isCount = 0; 
		
		// The whole table is read and filtered in memory.
		foreach(SQL_ByteArrayTab var in sql0){
			

			if(var.Type == _type && var.LevelID == _leveID){
				
				isCount++;
			}
		}

		if (isCount > 0) {
			
			return true;
			
		} else {
			
			return false;
		}
	}
	
	//Reading the datas from the Sqlite Table
	public byte[] getTableData (int _leveID, int _type){
		
		var sql0 = pSql.Table<SQL_ByteArrayTab> ();
		
		byte[] returnByteArray = null;

		// When several rows match, the last one read wins. It returns null when none match. Stored
		// bytes pass through decrypt, while insert and update write them unchanged.
		foreach(SQL_ByteArrayTab var in sql0){
			
			if(var.LevelID == _leveID && var.Type == _type){
				
				returnByteArray = CALVILIO_EncodeDecode.decrypt(var.byteArray);
			}	
		}

		return returnByteArray;
	}

	public int getTotalRowsCount(){

		var sql0 = pSql.Table<SQL_ByteArrayTab> ();

		int isCount = 0; 

		foreach(SQL_ByteArrayTab var in sql0){

			isCount++;
		}
		return isCount;
	}
}
