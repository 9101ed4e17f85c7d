/*
 * Saves, loads and deletes BinaryFormatter files that Load, Save and delete all locate by joining
 * Unity's persistent data path with the given file name. A file written by Save can therefore be
 * read back by Load using the same name. Load returns null when the file is absent or when
 * deserialization throws.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class calvilio_SerializerLocalStore
{
	public calvilio_SerializerLocalStore()
	{

	}

	public static T Load<T>(string _filenameWithExtension) where T : class
	{
		
		string _filePath = Application.persistentDataPath  + "/" + _filenameWithExtension;
		
		Debug.Log ("File Load path : " + _filePath);
		
		
		if (File.Exists(_filePath))
			try 
		{
			using (Stream _iStream = File.OpenRead(_filePath))
			{
				BinaryFormatter bf = new BinaryFormatter();
				
				Debug.Log ("Read file " + _filePath + " is sucess " + _iStream.Length);
				// Because of the "as T" cast, a stored object of another type yields null instead
				// of an exception.
				return bf.Deserialize(_iStream) as T;
				
			}  
		}
		catch (Exception _e) 
		{
			Debug.Log ("Load excep : " + _e.Message);
		}
		else
		{
			return null;
		}
		
		
		// Only reached after a caught exception, since the try block either returns or throws.
		return null;
		
	}
	
	public static void Save<T>(string _filenameWithExtension, T data) where T : class
	{
		string _filePath = Application.persistentDataPath  + "/" + _filenameWithExtension;
		
		Debug.Log ("File Save path : " + _filePath);
		using (Stream _iStream = File.OpenWrite(_filePath))
		{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Serialize(_iStream, data);
			
			Debug.Log (data.GetType () + " : Data : " + _iStream.CanWrite);
			Debug.Log ("Formatter : " + bf.ToString ());
			
			Debug.Log ("Save file " + _filePath + " is sucess " + _iStream.Length);
			
		}
	}
	
	public static void delete(string _filenameWithExtension)
	{
		string _filePath = Application.persistentDataPath  + "/" + _filenameWithExtension;
		// Delete failures are only logged, so callers get no sign that the file remains.
		if (File.Exists(_filePath))
		{
            try
            {
                Debug.Log("Call delete file... : " + _filenameWithExtension + " Path : " + _filePath);
                File.Delete(_filePath);

            }
            catch(Exception _e)
            {
                Debug.Log("Exception for delete file : " + _e.Message);
            }
			
		}
		else
		{
			Debug.Log("file not present in path...");
		}
	}

}
