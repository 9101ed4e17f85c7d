 
 
/// <summary>
/// Scrambles a byte array in place. encrypt reverses the array, then swaps each byte at index i
/// with the byte at i minus 29, walking forward from index 29. decrypt undoes those swaps in
/// reverse order and reverses the array again. Arrays shorter than 30 bytes are only reversed, and
/// the input array itself is returned.
/// </summary>
public class CALVILIO_EncodeDecode{



	public CALVILIO_EncodeDecode(){}

	public static byte[] encrypt(byte[] array)
	{

		byte[] newArray = reverseByteArray(array);

		int index=29;

		int sizl = array.Length ;

		int temp_end= index;

		int begin=0;

		
	    for (int i = temp_end; i<sizl;i++)
			{
			byte bitval = newArray[begin];
			newArray[begin]=newArray[i];
			newArray[i]= bitval;
			begin++;
			} 
		return newArray;
	}
	
	public static byte[] decrypt(byte[] array)
	{
		int index=29;

		int sizl = array.Length-1;

		int temp_end= index;
		
		int begin=0;

		begin = sizl - temp_end;
		

		
		int end = sizl;
		byte bitval;
		 
		for(; begin >= 0; begin-- ) {
			bitval = array[end];
			array[end]=array[begin];
			array[begin]=bitval;
			end--;
		}

		byte[] newArray = reverseByteArray(array);

		return (newArray);
	}

	private static byte[] reverseByteArray(byte[] array){
		if (array == null) {
			return null;
		}
		
		for (int i = 0, j = array.Length - 1; j > i; j--, i++)  {
			byte temp = array[j];
			array[j] = array[i];
			array[i] = temp;
		}
		return array;
	}
}
