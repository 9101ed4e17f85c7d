/*
 * Plain holder, not a component. Its constructor caches references to named children of the
 * multiplayer manager's MP_Game_canvas. It can only be built once
 * CALVILIO_GameView.pMultiplayerManager and its MP_Game_canvas exist.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MP_GameCanvasData 
{
	//game UI
	public GameObject obj_GameCanvas_Image_Pos,obj_GameCanvas_Image_Time,obj_GameCanvas_Image_Score,obj_GameCanvas_AI_MapObj;
	/// <summary>
	/// Each field is filled once by the constructor and is not refreshed afterwards.
	/// </summary>
	public GameObject obj_GameCanvas_Image_Coin,obj_GameCanvas_Image_ObjHead,obj_GameCanvas_BB_MapObj,obj_GameCanvas_playerlist,obj_GameCanvas_Image_Rank;
	
	//constructor
	public MP_GameCanvasData()
	{
		// Transform.Find returns null when no child has that name, and the following .gameObject
		// then throws. The canvas must therefore contain every child named here.
		obj_GameCanvas_Image_Pos		= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Position").gameObject;
		obj_GameCanvas_Image_Time		= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Time").gameObject;
		obj_GameCanvas_Image_Score		= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Score").gameObject;
		
		obj_GameCanvas_AI_MapObj		= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("AI_MapObj").gameObject;
		
		obj_GameCanvas_Image_Coin		= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Coin").gameObject;
		obj_GameCanvas_Image_ObjHead	= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_ObjHead").gameObject;
	 	obj_GameCanvas_BB_MapObj		= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("BB_MapObj").gameObject;
		// Same name as the panel that MP_CanvasPlayerList finds with
		// GameObject.Find("playerlist").
		obj_GameCanvas_playerlist		= CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("playerlist").gameObject;
		obj_GameCanvas_Image_Rank       = CALVILIO_GameView.pMultiplayerManager.MP_Game_canvas.transform.Find("Image_Rank").gameObject;
	}
}
