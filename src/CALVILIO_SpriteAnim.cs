/*
 * Declares an empty class and a Shuffle extension that reorders any IList in place, swapping each
 * slot from the last down to the second with an index from CALVILIO_GameView.RandomValueGen(0, n +
 * 1).
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class CALVILIO_SpriteAnim
{
	public CALVILIO_SpriteAnim()
	{
	}
}


public static class CALVILIO_Suffle
{
	//Shuffle the items in a list..
	public static void Shuffle<T> (this System.Collections.Generic.IList<T> list)  
	{  
		var n = list.Count;  
		while (n > 1) {  
			n--;  
			int k = CALVILIO_GameView.RandomValueGen (0, n + 1);  
			T value = list [k];  
			list [k] = list [n];  
			list [n] = value;  
		}  
	}   
}
