using System;
using System.IO;
using UnityEngine;
using SQLite4Unity3d;

public class CALVILIO_saveLevelData{

	SQLiteConnection sqlliteConn;                          // database connection file

	string dbName = "LevelInfo.db";

	/// <summary>
	/// Opens or seeds LevelInfo.db, then makes sure the byte-array table exists. CreateFlags.None
	/// adds no implicit key or index.
	/// </summary>
	public CALVILIO_saveLevelData(){

		DBSettings (dbName);
		sqlliteConn.CreateTable<SQL_ByteArrayTab> (CreateFlags.None);

	}

	/// <summary>
	/// The APK-packed database cannot be opened directly, so the first run copies it from
	/// StreamingAssets into persistent storage.
	/// </summary>
	void DBSettings(string DatabaseName){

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
		
		// The Create flag lets SQLite make an empty file when no copy was written.
		sqlliteConn = new SQLiteConnection(dbPath,SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create,false);                                                 
	}

	/// <summary>
	/// Later calls fail until the table is created again, which only the constructor does.
	/// </summary>
	public void dropTable(){

		sqlliteConn.DeleteAll<SQL_ByteArrayTab> ();
		sqlliteConn.DropTable <SQL_ByteArrayTab> ();
	}
	
	//Inserting the data row in the Sqlite database.
	public void insertTableInfo(int _leveID, int _type, byte[] _byteData){
		
		sqlliteConn.Insert (new SQL_ByteArrayTab (){
			LevelID = _leveID,
			Type = _type,
			byteArray = _byteData
		});
	}
	
	//Update the data row in the Sqlite database.
	public void updateTableInfo(int _leveID, int _type, byte[] _byteData){
		
		// Touches every row with this level and type. With no match nothing happens, so new pairs
		// go through insertTableInfo.
		string qry = "update SQL_ByteArrayTab set byteArray = ? where LevelID = ? and Type = ?";
		
		sqlliteConn.Execute (qry,_byteData,_leveID,_type);
	}
	
	//For checking wether this row was already there in the Dtabase or not.
	public bool isAlreadyPresent(int _leveID, int _type){
		
		var sql0 = sqlliteConn.Table<SQL_ByteArrayTab> ();
		
		int isCount = 0; 
		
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
		
		// Reads the full table and filters it here. The last matching row wins, and the result is
		// null without a match. Rows are decrypted on the way out but stored as given.
		var sql0 = sqlliteConn.Table<SQL_ByteArrayTab> ();
		
		byte[] returnByteArray = null;

		foreach(SQL_ByteArrayTab var in sql0){
			
			if(var.LevelID == _leveID && var.Type == _type){
				
				returnByteArray = CALVILIO_EncodeDecode.decrypt(var.byteArray);
				}
			
		}

		return returnByteArray;
	}

	public int getTotalRowsCount(){

		var sql0 = sqlliteConn.Table<SQL_ByteArrayTab> ();

		int isCount = 0; 

		foreach(SQL_ByteArrayTab var in sql0){

			isCount++;
		}
		return isCount;
	}
}
