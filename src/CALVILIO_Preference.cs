/*
 * Stores ints, floats, strings and other values in PlayerPrefs as encoded text with a checksum,
 * through one lazily created shared instance. _Set picks an encoding by runtime type, appends "@"
 * and the CRC checksum, and writes the result as a string. _Get reads it back, recomputes the
 * checksum, and decodes only on a match, otherwise returning the caller's default. Integers are
 * written in base 29 with the least significant digit first, floats keep their fractional digits
 * as text, and strings are byte-reversed and swapped.
 */
using UnityEngine;
using System.Linq;
using System;

public class CALVILIO_Preference
{
	static CALVILIO_Preference pCALVILIO_Pref;
	/// <summary>
	/// Digit alphabet for the base-29 encoders; only the first 29 characters, '0' to '9' and 'a' to
	/// 's', are used.
	/// </summary>
	private string key = "0123456789abcdefghijklmnopqrstuvwxyz";
	public CALVILIO_Preference ()
	{
	}

	/// <summary>
	/// Creates the shared instance on the first call and returns that same instance afterwards.
	/// </summary>
	public static CALVILIO_Preference getInstance()
	{
		if(pCALVILIO_Pref == null)
		{
			pCALVILIO_Pref = new CALVILIO_Preference();
		}

		return pCALVILIO_Pref;
	}

	/// <summary>
	/// Every branch stores text of the form encoded@checksum. The else branch turns the value into
	/// text with ToString and stores it as a string, so a bool, for example, is saved as its text.
	/// </summary>
	public void _Set<T>(string key, T value)
	{
		int valueT = getDataType(value);

		if(valueT == 0) // int
		{
			int val = Convert.ToInt32(value);
			string str = _Encode_Int(val);
			
			long crc = CRC(str);
			
			str = str + "@" +crc;
			
			PlayerPrefs.SetString(key, str);
		}
		else if(valueT == 1) // float
		{
			float val = Convert.ToSingle(value);
			string str = _Encode_Float(val);
			
			long crc = CRC(str);
			
			str = str + "@" +crc;
			
			PlayerPrefs.SetString(key, str);
		}
		else if(valueT == 2) // string
		{
			string val = value.ToString();
			string str = _Encode_String(val);
			
			long crc = CRC(str);
			
			str = str + "@" +crc;
			
			PlayerPrefs.SetString(key, str);
		}
		else
		{
			string val = value.ToString();
			string str = _Encode_String(val);
			
			long crc = CRC(str);
			
			str = str + "@" +crc;
			
			PlayerPrefs.SetString(key, str);
		}
	}

	/// <summary>
	/// The runtime type of defaulValue, not T, picks the decoding. A missing key (read as the
	/// "Null" marker) or a checksum mismatch returns the default converted to T.
	/// </summary>
	public T _Get<T>(string key, T defaulValue)
	{
		T derivedValue;
		int valueT = getDataType(defaulValue);
		if(valueT == 0) // int
		{
			string str1 = PlayerPrefs.GetString(key, "Null");
			int storedValue = Convert.ToInt32(defaulValue);
			if( str1 != "Null")
			{
				// The int encoding uses only '-' and the digit alphabet, so the first '@' is the
				// separator.
				string[] strarr = str1.Split(new char[] { '@'});
				string str2 = strarr[0];
				string str3 = strarr[1];
				
				long crc = CRC(str2);
				
				if(crc.ToString().Equals(str3))
				{
					storedValue = _Decode_Int(str2);
				}
			}
			
			derivedValue = (T)Convert.ChangeType(storedValue, typeof(T));
		}
		else if(valueT == 1) // float
		{
			string str1 = PlayerPrefs.GetString(key, "Null");
			float storedValue = Convert.ToSingle(defaulValue);
			if( str1 != "Null")
			{
				string[] strarr = str1.Split(new char[] { '@'});
				string str2 = strarr[0];
				string str3 = strarr[1];
				
				long crc = CRC(str2);
				
				if(crc.ToString().Equals(str3))
				{
					storedValue = _Decode_Float(str2);
				}
			}
			
			derivedValue = (T)Convert.ChangeType(storedValue, typeof(T));
		}
		else if(valueT == 2) // string
		{
			string str1 = PlayerPrefs.GetString(key, "Null");
			string storedValue = Convert.ToString(defaulValue);
			if( str1 != "Null")
			{
				// Encoded strings are arbitrary text that may contain '@', so the separator is
				// taken as the last '@', after which only checksum digits follow.
				int sep = str1.LastIndexOf('@');
				string str2 = str1.Substring(0, sep);
				string str3 = str1.Substring(sep + 1);

				long crc = CRC(str2);

				if (crc.ToString().Equals(str3))
				{
					storedValue = _Decode_String(str2);
				}
			}
			
			derivedValue = (T)Convert.ChangeType(storedValue, typeof(T));
		}
		else
		{
			string str1 = PlayerPrefs.GetString(key, "Null");
			string storedValue = Convert.ToString(defaulValue);
			if( str1 != "Null")
			{
				string[] strarr = str1.Split(new char[] { '@'});
				string str2 = strarr[0];
				string str3 = strarr[1];
				
				long crc = CRC(str2);
				
				if(crc.ToString().Equals(str3))
				{
					storedValue = _Decode_String(str2);
				}
			}
			
			derivedValue = (T)Convert.ChangeType(storedValue, typeof(T));
		}

		return derivedValue;
	}

	public bool _isKey_AlreadyPresent(string key)
	{
		if(PlayerPrefs.HasKey(key))
		{
			return true;
		}
		return false;
	}

	public void _SaveAll()
	{
		PlayerPrefs.Save();
	}
	
	public void _deleteAll()
	{
		PlayerPrefs.DeleteAll();
	}
	
	public void _Delete_GivenKey(string key)
	{
		PlayerPrefs.DeleteKey(key);
	}

	#region otherfunc
	/// <summary>
	/// Maps the runtime type to a code: 0 for int, short or long, 1 for float, 2 for string, and 3
	/// for anything else. A null argument makes GetType throw.
	/// </summary>
	private int getDataType<T>(T type)
	{
		int valueT;
		
		if (type.GetType() == typeof(int) || type.GetType() == typeof(short) || type.GetType() == typeof(long))
		{
			valueT = 0;
		}
		else if (type.GetType() == typeof(string))
		{
			valueT = 2;
		}
		else if (type.GetType() == typeof(float))
		{
			valueT = 1;
		}
		else
		{
			valueT = 3;
		}

		return valueT;
	}
	/// <summary>
	/// Logs a sample string, its encoding and its decoding, so the string path can be checked by
	/// eye for a round trip.
	/// </summary>
	public void _checkEndecode()
	{
		string val = "calvilio.sc.sample";
		
		Debug.Log("String : "+val);
		
		string str = _Encode_String(val);
		
		Debug.Log("encoded string : "+str);
		
		Debug.Log("decoded str: "+_Decode_String(str));
	}
	#endregion
	
	#region encode_Dencoding
	
	
	#region encode_decode_int
	/// <summary>
	/// Writes the base-29 digits least significant first, with a leading "-" for negatives. For
	/// example, 100 gives 13 ('d') then 3, so "d3", and 0 gives "0".
	/// </summary>
	private string _Encode_Int(int value)
	{
		int radix = 29;
		string text = string.Empty;
		if (value < 0)
		{
			text = "-";
			value = Math.Abs(value);
		}
		if (value >= 0)
		{
			int num = 0;
			do
			{
				num = value % radix;
				value /= radix;
				
				text = text + key.ElementAt(num);
			}
			while (value > radix);
			if (value > 0)
			{
				text = text + key.ElementAt(value);
			}
		}
		return text;
	}
	
	/// <summary>
	/// Reads digits least significant first, with letters counting from 10, and multiplies each by
	/// 29 raised to its position; "d3" is 13 + 3×29 = 100.
	/// </summary>
	private int _Decode_Int(string value)
	{
		bool isNeg = false;
		if (value.StartsWith("-"))
		{
			isNeg = true;
			value = value.Substring(1);
		}
		int radix = 29;
		
		
		int length = value.Length;
		int total = 0;
		int exponent = 0;
		
		for (int i = 0; i < length; i++)
		{
			if(!char.IsDigit(value.ElementAt(i)))
			{
				int intVal = value.ElementAt(i) - 'a' + 10;
				
				total += (int)(intVal * Math.Pow(radix, exponent));
			}
			else
			{
				total = (int)(total + int.Parse(string.Empty + value.ElementAt(i)) * Math.Pow(radix, exponent));
			}
			
			exponent++;
		}

		if (isNeg)
		{
			total = -total;
		}
		return total;
	}
	#endregion
	
	#region encode_decode_float
	/// <summary>
	/// A value whose text contains '.' keeps its integer part base-29 encoded and its fractional
	/// digits as they are, so 12.5 becomes "c.5". Whole values go through the same digit loop as
	/// _Encode_Int.
	/// </summary>
	private string _Encode_Float(float value)
	{
		int radix = 29;
		string text = string.Empty;
		if (value < 0)
		{
			text = "-";
			value = Math.Abs(value);
		}
		if ((string.Empty + value).Contains("."))
		{
			string vs = string.Empty + value;
			
			string before = vs.Substring(0, vs.IndexOf("."));
			
			string after = vs.Substring(vs.IndexOf(".") + 1, vs.Length - before.Length - 1);
			
			text += this._Encode_Int(int.Parse(before));
			text += "."+after;
		}
		else if (value >= 0)
		{
			int num = 0;
			do
			{
				num = (int)(value % radix);
				value /= radix;
				
				text = text + key.ElementAt(num);
			}
			while (value > radix);
			if (value > 0)
			{
				text = text + key.ElementAt((int)value);
			}
		}
		return text;
	}
	
	/// <summary>
	/// Reverses _Encode_Float: "c.5" decodes the integer part to 12 and then parses "12.5". Input
	/// without '.' is read as a base-29 integer.
	/// </summary>
	private float _Decode_Float(string value)
	{
		bool isNeg = false;
		if (value.StartsWith("-"))
		{
			isNeg = true;
			value = value.Substring(1);
		}
		int radix = 29;
		
		
		int length = value.Length;
		
		int total = 0;
		
		float floatval = 0;
		
		if (value.Contains("."))
		{
			 string vs = string.Empty + value;
			
			string before = vs.Substring(0, vs.IndexOf("."));
			
			string after = vs.Substring(vs.IndexOf(".") + 1, vs.Length - before.Length - 1);
			
			int intBefore = _Decode_Int(before);
			
			string newVal = intBefore + "." + after;
			
			floatval =  float.Parse(newVal);
		}
		else
		{
			int exponent = 0;
			
			for (int i = 0; i < length; i++)
			{
				if(!char.IsDigit(value.ElementAt(i)))
				{
					int intVal = value.ElementAt(i) - 'a' + 10;
					
					total += (int)(intVal * Math.Pow(radix, exponent));
				}
				else
				{
					total = (int)(total + int.Parse(string.Empty + value.ElementAt(i)) * Math.Pow(radix, exponent));
				}
				
				exponent++;
			}
			
			floatval = total;
			
		}
		
		if (isNeg)
		{
			floatval = -floatval;
		}
		return floatval;
	}
	#endregion
	

	#region encode_decode_string
	private string _Encode_String(string strValue)
	{
		// String to byte array conversion.
		byte[] array = System.Text.Encoding.UTF8.GetBytes(strValue);
		// Encrypt byte array
		array = this._Encrypt_ByteArray(array);
		
		// Byte array to string conversiion.
		strValue = System.Text.Encoding.UTF8.GetString(array,0,array.Length);
		
		return strValue;
	}
	
	private string _Decode_String(string data)
	{
		// string to byte array conversion.
		byte[] array =  System.Text.Encoding.UTF8.GetBytes(data);
		// decrypt byte array.
		array = this._Decrypt_ByteArray(array);
		
		data = System.Text.Encoding.UTF8.GetString(array);
		
		return data;
	}
	
	/// <summary>
	/// Arrays of 29 bytes or fewer are only reversed, because the swap loop never starts. The input
	/// array itself is changed and returned.
	/// </summary>
	private byte[] _Encrypt_ByteArray(byte[] array)
	{
		// Gets the reversed array from its original given array.
		byte[] reversedArray = _ReverseGivenByteArray(array);
		int shiftKey = 29;
		int arrayLength = array.Length;
		
		for (int indexReversed = shiftKey, index = 0; indexReversed < arrayLength; indexReversed++, index++)
		{
			// Swap each byte with the one shiftKey positions further on.
			byte temp = reversedArray[index];
			reversedArray[index] = reversedArray[indexReversed];
			reversedArray[indexReversed] = temp;
		}
		return reversedArray;
	}
	
	/// <summary>
	/// Undoes _Encrypt_ByteArray by running the same swaps in the opposite order, from the end
	/// back, and then reversing. For 31 bytes the swaps are (30,1) then (29,0), the reverse of the
	/// encryption's (0,29) then (1,30).
	/// </summary>
	private byte[] _Decrypt_ByteArray(byte[] array)
	{
		int shiftKey = 29;
		// subracts by one for length.
		int maxLen = array.Length - 1;
		int a = 0;
		
		a = maxLen - shiftKey;
		
		for (int index = maxLen; a >= 0; a--, index--)
		{
			// Array swapping for decryption.
			byte temp = array[index];
			array[index] = array[a];
			array[a] = temp;
		}
		
		// Array reversed return.
		byte[] reversedArray = _ReverseGivenByteArray(array);
		return reversedArray;
	}
	
	/// <summary>
	/// Reverses in place by swapping ends toward the middle and returns the same array; null comes
	/// back as null.
	/// </summary>
	private byte[] _ReverseGivenByteArray(byte[] array)
	{
		if (array == null)
		{
			return null;
		}
		for (int indexStart = 0, indexEnd = array.Length - 1; indexEnd > indexStart; indexEnd--, indexStart++)
		{
			byte temp = array[indexEnd];
			array[indexEnd] = array[indexStart];
			array[indexStart] = temp;
		}
		return array;
	}
	#endregion
	#endregion
	
	#region encryption
	/// <summary>
	/// Adler-32 style checksum of the text with a fixed suffix appended. It keeps a running sum of
	/// character codes starting at 1 and a sum of those sums, both mod 65521, packed as high
	/// &lt;&lt; 16 | low.
	/// </summary>
	private long CRC(string str)
	{
		str += "CRC_SALT_PLACEHOLDER";
		
		long modAdler = 65521;
		long lowerVal = 1;
		long higherVal = 0;
		
		int len, i;
		long ch;
		
		for (len = str.Length, i = 0; i < len; i++)   /* Process each byte of the message */
		{
			ch = (int)str[i];
			lowerVal = (lowerVal + ch) % modAdler;
			higherVal = (higherVal + lowerVal) % modAdler;
		}

		long crcv = (higherVal << 16) | lowerVal;
		
		return crcv;
	}
	#endregion
}
