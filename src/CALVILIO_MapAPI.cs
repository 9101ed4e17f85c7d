using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Lays out, scrolls and draws a vertical level map with IMGUI. The unlock count is kept in
/// preferences and star ratings in the SQL_LevelStarCount table.
/// </summary>
public class CALVILIO_MapAPI{

	GUIStyle lblStyle = null;

	SQLite4Unity3d.SQLiteConnection sqlliteConn;
	public string sDBName = "StreetChaserMap.db";
	//-----Dynamic Array Variables -------
	Vector2 pTouchPos;
	TouchPhase pTouchPhase; // Touch Current phase use for map scrolling
	//-----Character Animation------
	private int nCharAnimIndex = -1;
	Vector2 vectCharAnimPos;

	Vector2 [] vectPoints; // This holds map button position information
	int nNOOFLVLOBJ; // Number of Total Map views required
	int nNoOfLevelsPerScrn; // Number of Levels per screen
	int nNoOfLevels;
	Rect mapView ; // Map View which will hold everything inside it as scroll view

	Texture2D [] bgImgMaps; // Contains the array of background map Textures
	Texture2D btnPointImgEnable; // Map Button UnlockedLevelPoint Texture
	Texture2D btnPointImgDisable; // Map Button Disable Texture
    Texture2D pStar;
    Texture2D pStarBg;

	//-----Dynamic Array Variables --------
	int nBtnEnableCount;
	
	 
	//----Dynamic Variables-----------------
	private string kUnlockedLevelPointPrefs = "keyunlockedlevelpoint";
	private string kCharAnimCurrentPointPrefs = "kCharAnimCurrentPointPrefs";
	
	Vector2 touchBeganPos; // Touch Began point 
	Vector2 prevPos; // To calculate map touch distance and we need one more paramter hence  created it
	Vector2 currPos; // To calculate map touch distance and we need one more paramter hence  created it
	Vector2 diffPos; // To calculate distance between the touch to scroll the map background image
	float imgY;		// Y Position of the map background Image
	
	
	
	int nWidth, nHeight; // btn width and height
	int nBtnCnt ; // This variable is to show number of buttons and its lvls
	
	
	int [] ntxt; // This holds the background map image index
		
	
	bool bAnimChar; // This variable to use whether the character is animated  or static button

	
	
	int nEnable; // This Variable contains level till which level we have to enable the buttons
	
	float fPointWidth, fPointHeight; // Button Point Texture Width and Height
	float fMapBgWidth, fMapBgHeight; // BgMap Image Width and Height
    float fStarWidth, fStarHeight; // Star Image Width and Height
    float[] fPointX; // This contains all the points X separately
	float[] fPointY; // This contains all the points Y seperately
	float[] fMapBgY; // This contains all the MapBG Y independentaly
	float[] fPointLvlX; // This contains all the X to draw the levels over the map buttons
	float[,] fPointStarX; // This contains all the X to draw the stars over the map buttons
	float[] fPointStarY; // This contains all the Y to draw the stars over the map buttons
    List<int> lstStarCount = null;
	//-----Dynamic Array Variables -------
	
	public CALVILIO_MapAPI(Rect _mapViewRect, Vector2 [] _points, Texture2D [] _mapBGImages, string _btnPointDActTxt, string _btnPointActTxt, int _noOfLevels, int _noOfBtnsPerScrn )
	{

		setButtonSize(35, 35);
		imgY = 0;
		setButtonAnimCharInfo(false);
        pStar = Resources.Load<Texture2D>("mapImages/star");
        pStarBg = Resources.Load<Texture2D>("mapImages/bg_star");
		nBtnEnableCount = getUnlockedLevelPoint ();

		vectPoints = _points;   
		mapView = _mapViewRect;  
		
		bgImgMaps = new Texture2D[_mapBGImages.Length];
		bgImgMaps = (Texture2D[])_mapBGImages;
		
		// Map Point Buttons Image Initilization
		btnPointImgDisable = Resources.Load<Texture2D>("mapImages/" +  _btnPointDActTxt);
		btnPointImgEnable = Resources.Load<Texture2D>("mapImages/" +  _btnPointActTxt);

		prevPos = new Vector2 ();
		currPos = new Vector2 (); 
        
        // DB preparation for Reading and writing Objects
        DBSettings(sDBName);
        sqlliteConn.CreateTable<SQL_LevelStarCount>();
        updateNoOFLevels(_noOfBtnsPerScrn, _noOfLevels);
        
    }	

    public void updateNoOFLevels(int _noOfBtnsPerScrn, int _totNoofLevels)
    {
        nNoOfLevelsPerScrn = _noOfBtnsPerScrn;
        nNoOfLevels = _totNoofLevels;

        // Rounds up so a partial last screen still gets a background, e.g. 25 levels at 10 per
        // screen gives 3 screens. The per-screen count must be above zero.
        nNOOFLVLOBJ = (int)Mathf.Ceil((float)nNoOfLevels / (float)nNoOfLevelsPerScrn);
        ntxt = new int[nNOOFLVLOBJ];

        for (int i = 0; i < nNOOFLVLOBJ; i++)
        {
            // The int overload of Random.Range excludes the max, so each entry is a valid
            // bgImgMaps index when the array is non-empty.
            ntxt[i] = UnityEngine.Random.Range(0, bgImgMaps.Length);
        }

        fMapBgWidth = CALVILIO_UIcommonFunc.ScaleX(mapView.width);
        fMapBgHeight = CALVILIO_UIcommonFunc.ScaleY(mapView.height);

        fStarWidth = CALVILIO_UIcommonFunc.ScaleX(18f);
        fStarHeight = CALVILIO_UIcommonFunc.ScaleY(18f);

        fPointX = new float[nNoOfLevels];
        fMapBgY = new float[nNOOFLVLOBJ];
        fPointY = new float[nNoOfLevels];
        fPointLvlX = new float[nNoOfLevels];
        // Three star slots per level.
        fPointStarX = new float[nNoOfLevels, 3];
        fPointStarY = new float[nNoOfLevels];
        lstStarCount = new List<int>();
        getLevelStarCount();

        processMapPointsPos();
    }

	// Set Button width and Height
	public void setButtonSize(int _width, int _height)
	{
		nWidth = _width;
		nHeight = _height;
		
		fPointWidth = CALVILIO_UIcommonFunc.ScaleX(nWidth);
		fPointHeight = CALVILIO_UIcommonFunc.ScaleX(nHeight);
		
	}
	
	public void setButtonAnimCharInfo(bool _isAnimChar, int _nNoofFrameInX = 1, int _nNoofFrameInY = 1, int _spriteWidth = 40)
	{
		bAnimChar = _isAnimChar;
	}

    void DBSettings(string DatabaseName)
    {
         // The database lives in persistentDataPath. On first run it is copied out of the Android
         // package's StreamingAssets through a jar: URL.
         string filepath = string.Format("{0}/{1}", Application.persistentDataPath, DatabaseName);
        if (!System.IO.File.Exists(filepath))
        {
            Debug.Log("Database not in Persistent path ");
            // if it doesn't ->  open StreamingAssets directory and load the db -> 
            WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + DatabaseName);  // this is the path to your StreamingAssets in android
            while (!loadDB.isDone) { } // CAREFUL here, for safety reasons you shouldn't let this while loop unattended, place a timer and error check
            // then save to Application.persistentDataPath
            System.IO.File.WriteAllBytes(filepath, loadDB.bytes);
            Debug.Log("Database written");
        }

		string filepathToConnect = filepath;  
		
		
		sqlliteConn = new SQLite4Unity3d.SQLiteConnection(filepathToConnect,SQLite4Unity3d.SQLiteOpenFlags.ReadWrite | SQLite4Unity3d.SQLiteOpenFlags.Create, false);
		

    }
	
	// Get Unlocked Points from Player Prefs---
	public int getUnlockedLevelPoint()
	{
		
		return CALVILIO_Preference.getInstance()._Get <int>(kUnlockedLevelPointPrefs, 0);
		
	}
	
	// Set Unlocked Points to Player Prefs
	public void setUnlockedLevelPoint(int _unlockedLevel)
	{
		
		// The unlock count only grows. With 5 unlocked, a call with 3 moves the current point but
		// leaves the unlock key at 5.
		CALVILIO_Preference.getInstance()._Set <int> (kCharAnimCurrentPointPrefs, _unlockedLevel);
		
		if(nBtnEnableCount <= _unlockedLevel)
		{
			nBtnEnableCount= _unlockedLevel;
			CALVILIO_Preference.getInstance()._Set <int> (kUnlockedLevelPointPrefs, nBtnEnableCount);
		}
		
		
	}

    public void setDefaultUnlockedLevelPoint()
    {
        // Dropping and recreating the table clears every rating. lstStarCount is not reloaded
        // here; it refreshes on the next updateNoOFLevels or insertLevelStarData.
        sqlliteConn.DropTable<SQL_LevelStarCount>();
        sqlliteConn.CreateTable<SQL_LevelStarCount>();
        nBtnEnableCount = 0;
        CALVILIO_Preference.getInstance()._Set <int>(kUnlockedLevelPointPrefs, nBtnEnableCount);
    }

    // Update touch Information
    public void updateMap(Vector2 _touchPos, TouchPhase _touchPhase, Action<int> buttonClickPoint)
	{
		pTouchPos = _touchPos;
		pTouchPhase = _touchPhase;
        Rect _rectBg = new Rect();
        _rectBg.x= CALVILIO_UIcommonFunc.ScaleX(mapView.x);
        _rectBg.y = CALVILIO_UIcommonFunc.ScaleY(mapView.y);
        _rectBg.width = CALVILIO_UIcommonFunc.ScaleX(mapView.width) ;
        _rectBg.height = CALVILIO_UIcommonFunc.ScaleY(mapView.height);

        // Touch y counts from the bottom of the screen and GUI rects from the top, so y is flipped
        // before the hit test.
        if (_rectBg.Contains(new Vector2(pTouchPos.x, Screen.height - pTouchPos.y)))
		{
			// A resting finger neither scrolls nor recomputes positions.
			if (pTouchPhase == TouchPhase.Stationary)
			{
				return;
			}
			else if(pTouchPhase == TouchPhase.Began)
			{
				// Using the touch point, calculate the distance between the touch Greater then 0 , Less then 0 , equal 0
				prevPos = pTouchPos;
				touchBeganPos = pTouchPos;
				diffPos = Vector2.zero;
			}
			else if(pTouchPhase == TouchPhase.Moved)
			{
				currPos = pTouchPos;
				diffPos.x = currPos.x - prevPos.x;
				// diffPost.y * 2 -> more faster we can increse the speed of scroll
				diffPos.y = 0.5f * CALVILIO_UIcommonFunc.reScaleY (Screen.height - currPos.y - (Screen.height - prevPos.y));
				
				
				prevPos = currPos;
				
			}
			else if(pTouchPhase == TouchPhase.Ended)
			{
				currPos = pTouchPos;
				diffPos.x = currPos.x - prevPos.x;
				diffPos.y = 1f * CALVILIO_UIcommonFunc.reScaleY (Screen.height - currPos.y - (Screen.height - prevPos.y));

			}
			
			imgY += diffPos.y;
			
			// Clamps the scroll to [0, (screens-1) * map height], e.g. 3 screens of 480 allow up
			// to 960.
			if(imgY < 0)
				imgY = 0;
			
			if(imgY > (nNOOFLVLOBJ-1)*mapView.height)
				imgY = (nNOOFLVLOBJ-1)*mapView.height;
			
			
			// Clicks are tested only on release, after the clamp.
			if(pTouchPhase == TouchPhase.Ended)
			{
				calculateClickPoint(buttonClickPoint);
				
			}
			
			// All positions depend on imgY, so they are rebuilt after every handled touch.
			processMapPointsPos();
		}
	}
	
	// This Function is to calculate all position before draw Map
	void processMapPointsPos()
	{
		for (int j = 0; j < nNOOFLVLOBJ; j++) 
		{				
			// Each background sits one scaled map height above the previous one, and the scroll
			// offset shifts them all down together.
			fMapBgY[j] = CALVILIO_UIcommonFunc.ScaleY(calculateScrolDistance()) - fMapBgHeight * j;
			
			for (int i = 0; i < nNoOfLevelsPerScrn; i++)
			{
				// Level index = screen * per-screen + slot, e.g. screen 2, slot 3 at 10 per screen
				// is level 23. vectPoints holds one position per slot and is reused on every
				// screen.
				int nIdx = nNoOfLevelsPerScrn * j + i;
				// Skips the unused slots of a partial last screen.
				if(nIdx < nNoOfLevels)
				{
					fPointX[nIdx] = processPosX(i);
					fPointY[nIdx] = processPosY(j,i);
					// The level number is drawn 10 units right of the point.
					fPointLvlX[nIdx] = processStarPosX(i, 10);


                    int nrecalcSpacing = 12;
                    for (int x = 0; x < 3; x++)
                    {
                        // Star offsets are 0, 12 and 24 units.
                        fPointStarX[nIdx, x] = processStarPosX(i, nrecalcSpacing * x);
                    }

                    // Stars sit 18 units above the point.
                    fPointStarY[nIdx] = processStarPosY(j, i, -18);
				}
			}
		}
	}
	
	//  Calculate if clciked any point available at all
	void calculateClickPoint(Action<int> buttonClickPoint)
	{
		// Only a release within one button size of where the touch began counts, so drags do not
		// trigger a level.
		if(Mathf.Abs(pTouchPos.x - touchBeganPos.x) <= fPointWidth)
		{
			if(Mathf.Abs(pTouchPos.y - touchBeganPos.y) <= fPointHeight)
			{
				// How many img map needs
				for (int j = 0; j < nNOOFLVLOBJ; j++) 
				{
					// How many points in total
					for (int i = 0; i < nNoOfLevelsPerScrn; i++)
					{
						if(pTouchPos.x >= processPosX(i) && pTouchPos.x <= processPosX(i) + fPointWidth)
						{
							// Converts to GUI space, matching processPosY.
							float nY = (Screen.height - pTouchPos.y) ;
							if(nY >= processPosY(j, i) && nY <= processPosY (j, i) + fPointHeight)
							{
								int nCnt = (nNoOfLevelsPerScrn) * j +  i;
								// nEnable is the count from the last drawMapItemsOnScrollView
								// call, so only levels drawn as enabled fire the callback.
								if(nCnt < nEnable)
								{
									if(bAnimChar)
									{
                                        CALVILIO_Preference.getInstance()._Set <int> (kCharAnimCurrentPointPrefs, nCnt);
									}
									// Call it delegates-- whcih on taped on the button
									buttonClickPoint(nCnt);
								}
							}
						}
					}
				}
			}
		}
	}
	// Call from process map Position
	float calculateScrolDistance()
	{
		// This reduces to imgY.
		return mapView.height - mapView.height + imgY;
	}
	// Process Map Button x position
	float processPosX(int idx)
	{
		return CALVILIO_UIcommonFunc.ScaleX(vectPoints[idx].x);
	}
	// Process map Button Y Poisition
	float processPosY(int idxI, int idxJ)
	{
		// Map y is flipped from bottom-origin map units, then shifted up by the button height. It
		// also follows the scroll and moves one map height higher per screen.
		return CALVILIO_UIcommonFunc.ScaleY(mapView.height - vectPoints[idxJ].y - nHeight + calculateScrolDistance()) - CALVILIO_UIcommonFunc.ScaleY(mapView.height) * idxI + idxJ;
	}
	
	
	// ------Draw Map Items on Scroll View Container  ----------
	public void drawMap()
	{
		// The content rect is empty because scrolling is driven by imgY, not by IMGUI.
		GUI.BeginScrollView(new Rect(CALVILIO_UIcommonFunc.ScaleX(mapView.x), CALVILIO_UIcommonFunc.ScaleY(mapView.y), CALVILIO_UIcommonFunc.ScaleX(mapView.width), CALVILIO_UIcommonFunc.ScaleY(mapView.height)), mapView.position, new Rect());
		
		drawMapItemsOnScrollView();
		
		GUI.EndScrollView();
	}


	public void drawMapItemsOnScrollView()
	{
		// Rebuilt on every draw; calculateClickPoint reads nEnable.
		nEnable = 0;
		nBtnCnt = 1;
		for (int i = 0; i < nNoOfLevels; i++)
		{	
			// Backgrounds are drawn inside the level loop, one per screen, for the first
			// nNOOFLVLOBJ passes.
			if (i < nNOOFLVLOBJ)
			{
				GUI.DrawTexture(new Rect(0 , fMapBgY[i], fMapBgWidth, fMapBgHeight), bgImgMaps[0]);
				
			}
			
			// Levels 0 to nBtnEnableCount are enabled, so a count of 2 shows three playable levels
			// and a count of 0 still opens level 1.
			if(nBtnEnableCount >= nEnable)
			{
				GUI.DrawTexture(new Rect(fPointX[i], fPointY[i], fPointWidth, fPointHeight), btnPointImgEnable);
				drawLabelLevelInfo(i);
                drawStarCalculations(i);
				nEnable++;
			}
			else
			{
				GUI.DrawTexture(new Rect(fPointX[i], fPointY[i], fPointWidth, fPointHeight), btnPointImgDisable);
			}
			
			
			// This runs for locked levels. On the first one, before any stored index, that level
			// becomes the character point.
			if(bAnimChar && nBtnEnableCount < nEnable)
			{
				if(nCharAnimIndex == -1)
				{
                    CALVILIO_Preference.getInstance()._Set <int>(kCharAnimCurrentPointPrefs, i);
					
				}

                nCharAnimIndex = CALVILIO_Preference.getInstance()._Get <int> (kCharAnimCurrentPointPrefs, 0);
                vectCharAnimPos.x = fPointX[nCharAnimIndex];
                vectCharAnimPos.y = fPointY[nCharAnimIndex];
            }
            
		}
    }

    void drawLabelLevelInfo(int _idxI)
    {
        if(lblStyle == null)
        {
            lblStyle = new GUIStyle();
        }
        lblStyle.fontSize = (int)CALVILIO_UIcommonFunc.ScaleX(16f);
        lblStyle.fontStyle = FontStyle.BoldAndItalic;
        lblStyle.normal.textColor = Color.black;

        // nBtnCnt advances only for enabled levels. Those form a prefix, so the label is i + 1.
        GUI.Label(new Rect(fPointLvlX[_idxI], fPointY[_idxI], fPointWidth, fPointHeight), string.Empty + nBtnCnt++, lblStyle);
    }
    void touchTestDraw()
    {
        if (pTouchPhase == TouchPhase.Ended)
        {
            if (lblStyle == null)
            {
                lblStyle = new GUIStyle();

            }
            lblStyle.fontSize = (int)CALVILIO_UIcommonFunc.ScaleX(34f);
            lblStyle.fontStyle = FontStyle.BoldAndItalic;
            lblStyle.normal.textColor = Color.red;
            GUI.Label(new Rect(pTouchPos.x, Screen.height - pTouchPos.y, fPointWidth, fPointHeight), "X", lblStyle);
        }
    }
    public void dropLevelStarTable()
    {
        sqlliteConn.DropTable<SQL_LevelStarCount>();
    }
    public void insertLevelStarData(int _LevelNo, int _LevelStar)
    {
        // The update only ever raises a rating. When no row changes, an insert is tried, and a
        // SQLiteException from it is only logged.
        string strquery = "update SQL_LevelStarCount set LevelStarCount =" + _LevelStar + " where LevelID =" + _LevelNo + " and LevelStarCount < " + _LevelStar;
        int nRowEffect = sqlliteConn.SQLitePassByQuery(strquery);
        if (nRowEffect <= 0)
        {
            try
            {
                sqlliteConn.Insert(new SQL_LevelStarCount() { LevelID = _LevelNo, LevelStarCount = _LevelStar });
            }
            catch (SQLite4Unity3d.SQLiteException ex)
            {
                Debug.Log("Excep:" + ex.Message);
            }
        }
        getLevelStarCount();
    }
    void getLevelStarCount()
    {
        lstStarCount.Clear();
        SQLite4Unity3d.TableQuery<SQL_LevelStarCount> listLevelStarCount = sqlliteConn.Table<SQL_LevelStarCount>();
        foreach (SQL_LevelStarCount mStarCount in listLevelStarCount)
        {
            // The list is read by level index, so row order has to match level order.
            lstStarCount.Add(mStarCount.LevelStarCount);
        }

    }

    void drawStarCalculations(int _idx)
    {
        for(int i = 0; i < 3; i++)
        {
            // Levels without a row show three empty stars.
            if(lstStarCount.Count > _idx && lstStarCount[_idx] >= (i+1) && lstStarCount[_idx] > 0)
            {
                GUI.DrawTexture(new Rect(fPointStarX[_idx, i], fPointStarY[_idx], fStarWidth, fStarHeight), pStar);

            }
            else
            {
                GUI.DrawTexture(new Rect(fPointStarX[_idx, i], fPointStarY[_idx], fStarWidth, fStarHeight), pStarBg);
            }
        }
    }
    float processStarPosX(int idx, int _starPos)
    {
        return CALVILIO_UIcommonFunc.ScaleX(vectPoints[idx].x + _starPos);
    }
    // Process map Button Y Poisition
    float processStarPosY(int idxI, int idxJ, int _starPosAdj)
    {
        return CALVILIO_UIcommonFunc.ScaleY(mapView.height - vectPoints[idxJ].y - nHeight + calculateScrolDistance()) - CALVILIO_UIcommonFunc.ScaleY(mapView.height) * idxI + idxJ + CALVILIO_UIcommonFunc.ScaleY(_starPosAdj);
    }
    void drawCharPointMoveAnim()
    {
    }

}
