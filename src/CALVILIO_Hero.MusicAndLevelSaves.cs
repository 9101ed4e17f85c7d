/*
 * Runs the background music's fades, picks its clip by screen, game mode and mission, plays a
 * positioned effect sound, pauses or resumes the scene's audio sources, and saves and loads level
 * data. The fade methods step the shared _AudioSource volume once per call, are driven by name
 * through Unity's Invoke system, and cancel their own repeating invoke once they reach the target.
 * Before stepping, each cancels the first competing fade invoke it finds, so two ramps do not
 * fight over the same volume. Mission data and placed-object lists are turned into JSON bytes,
 * encrypted and stored in pCalvilioSavelevelData under a level ID and type pair, then read back
 * and parsed.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

public partial class CALVILIO_Hero : MonoBehaviour, CALVILIO_PurchaseFlowListner
{
	#region -------------------------------------------MUSIC/SOUND SECTION---------------------------------------------
	//function which plays the music
	public void PlayMusicWithFadeAfterDelay()
	{
		// The else-if chain cancels only the first competing invoke that matches, not all of them;
		// when nMusic is 1 it cancels this method's own repeating invoke instead.
		if (IsInvoking("PlayMusicWithFade"))
			CancelInvoke("PlayMusicWithFade");
		else if (IsInvoking("StopMusicWithFade"))
			CancelInvoke("StopMusicWithFade");
		else if (IsInvoking("StopMusicWithFadeAndPlayAnother"))
			CancelInvoke("StopMusicWithFadeAndPlayAnother");
		else if (nMusic == 1) //stop the music
			CancelInvoke("PlayMusicWithFadeAfterDelay");
		else if (IsInvoking("ResumeMusicWithFade"))
			CancelInvoke("ResumeMusicWithFade");
		
		// Each call raises the volume by 0.01 until it reaches 0.4, so a fade from 0 takes 40
		// calls; the clamp to 0.4 absorbs float overshoot such as 0.39999 plus 0.01.
		if (_AudioSource.isPlaying == true && _AudioSource.volume >= 0.4f)
		{
			_AudioSource.volume = 0.4f;
			CancelInvoke ("PlayMusicWithFadeAfterDelay");
		}
		else if (_AudioSource.isPlaying == true && _AudioSource.volume < 0.4f)
		{
			_AudioSource.volume += 0.01f;
		}
		else if (_AudioSource.isPlaying == false && nMusic == 0) //if music is not playing and music should play then play music with added volume
		{
			// Starting at volume 0 lets the following calls ramp the new track up instead of
			// starting it at full level.
			_AudioSource.volume = 0;
			_AudioSource.Play();
		}
		else if (nMusic == 1) //stop the music
		{
			// This branch runs only when the source is not playing and nMusic is 1, because a
			// playing source is handled by the two branches above.
			_AudioSource.Stop();
			CancelInvoke("PlayMusicWithFadeAfterDelay");
		}
	}
	
	//function which stops the music
	public void StopMusicWithFade()
	{
		if (IsInvoking("PlayMusicWithFade"))
			CancelInvoke("PlayMusicWithFade");
		else if (IsInvoking("StopMusicWithFadeAndPlayAnother"))
			CancelInvoke("StopMusicWithFadeAndPlayAnother");
		else if (IsInvoking("PlayMusicWithFadeAfterDelay"))
			CancelInvoke("PlayMusicWithFadeAfterDelay");

		// Each call lowers the volume by 0.03, so from 0.4 it takes about 15 calls to drop to zero
		// and stop; the final call also cancels this method's repeating invoke.
		if (_AudioSource.isPlaying == true && _AudioSource.volume <= 0)
		{
			_AudioSource.Stop();
			CancelInvoke("StopMusicWithFade");
		}
		else if (_AudioSource.isPlaying == true && _AudioSource.volume > 0)
		{
			_AudioSource.volume -= 0.03f;
		}
	}
	
	//function which stops the music
	public void StopMusic()
	{
		// Stops at once with no fade and leaves the volume at 0, so a later ramp starts from
		// silence.
		_AudioSource.volume = 0;
		_AudioSource.Stop();
	}
	
	//function which selects the music clip
	public void MusicAudioSelector ()
	{
		// Menu-type screen modes always get clip 4 and return early, so audioclipLength and
		// audioclipstartTime are not updated for them.
		if(CALVILIO_GameView.nScreenMode == 0 || CALVILIO_GameView.nScreenMode == 9 || CALVILIO_GameView.nScreenMode == 11 || CALVILIO_GameView.nScreenMode == 10 || CALVILIO_GameView.nScreenMode == 5 || CALVILIO_GameView.nScreenMode == 20 || CALVILIO_GameView.nScreenMode == 12|| CALVILIO_GameView.nScreenMode == 23 || CALVILIO_GameView.nScreenMode == 24)
		{
			_AudioSource.clip = _AudioClips_BGM [4];
            return;
		}

        // Screen mode 3 takes the random branch even in mission mode. Among clips 0, 1 and 3, the
        // current clip is never picked again; for example, while clip 1 plays, a result of 0 picks
        // clip 0 and any other result picks clip 3.
        if (nGameMode == 0 || CALVILIO_GameView.nScreenMode == 3) //Random
        {
            if (_AudioSource.clip == _AudioClips_BGM[0])
            {
                if (CALVILIO_GameView.RandomValueGen(0, 2) == 0)
                {
                    _AudioSource.clip = _AudioClips_BGM[3];
                }
                else
                {
                    _AudioSource.clip = _AudioClips_BGM[1];
                }
            }
            else if (_AudioSource.clip == _AudioClips_BGM[1])
            {
                if (CALVILIO_GameView.RandomValueGen(0, 2) == 0)
                {
                    _AudioSource.clip = _AudioClips_BGM[0];
                }
                else
                {
                    _AudioSource.clip = _AudioClips_BGM[3];
                }
            }
            else if (_AudioSource.clip == _AudioClips_BGM[3])
            {
                if (CALVILIO_GameView.RandomValueGen(0, 2) == 0)
                {
                    _AudioSource.clip = _AudioClips_BGM[0];
                }
                else
                {
                    _AudioSource.clip = _AudioClips_BGM[1];
                }
            }
            else
            {
                // When the current clip is none of 0, 1 or 3, any of the three may be chosen; any
                // result other than 0 or 1 falls to clip 1.
                int _temp = CALVILIO_GameView.RandomValueGen(0, 3);
                if (_temp == 0)
                {
                    _AudioSource.clip = _AudioClips_BGM[0];
                }
                else if (_temp == 1)
                {
                    _AudioSource.clip = _AudioClips_BGM[3];
                }
                else
                {

                    _AudioSource.clip = _AudioClips_BGM[1];
                }
            }
            // The length and start time are recorded only in this branch; the mission branch
            // leaves them unchanged.
            CALVILIO_GameView.audioclipLength = _AudioSource.clip.length;
            CALVILIO_GameView.audioclipstartTime = Time.time;
        }

        else if (nGameMode == 1) // MISION MODE
        {
            // Tutorial levels choose music by mission ID, unless a daily challenge is running; IDs
            // outside 0 to 4 leave the current clip unchanged.
            if (nMissionID < nTutorialLevelCount && !CALVILIO_GameView.bDailyChallenge)
            {
                switch (nMissionID)//based on the Tutoral mode
                {
                    case 0: //GRID
                        _AudioSource.clip = _AudioClips_BGM[3];
                        break;
                    
                    case 1://WALL WARD
                        _AudioSource.clip = _AudioClips_BGM[1];
                        break;
                    
                    case 2://CASCADE MAZE
                        _AudioSource.clip = _AudioClips_BGM[3];
                        break;
                    
                    case 3://SPHERE
                        _AudioSource.clip = _AudioClips_BGM[1];

                        break;
                    
                    case 4://CLIMB UP
                        _AudioSource.clip = _AudioClips_BGM[3];
                        break;
                }
            }
            else
            {
                // Other missions choose by mission type; types outside 0 to 5 leave the current
                // clip unchanged, and so does any nGameMode other than 0 or 1.
                switch(pMissionData.nMissionType)
                {
                    case 0://GRID
                        _AudioSource.clip = _AudioClips_BGM[3];
                        break;
                        
                    case 1://WALL WARD
                        _AudioSource.clip = _AudioClips_BGM[0];
                        break;
                        
                    case 2://CASCADE MAZE
                        _AudioSource.clip = _AudioClips_BGM[1];
                        break;
                        
                    case 3://SPHERE
                        _AudioSource.clip = _AudioClips_BGM[2];
                        break;
                        
                    case 4://LADDER
                        _AudioSource.clip = _AudioClips_BGM[2];
                    break;
                    
                    case 5://CLIMB UP
                        _AudioSource.clip = _AudioClips_BGM[3];
                        break;
                }
            }
        }

    }

	//function which stops the music and plays other music when fading is complete
	public void StopMusicWithFadeAndPlayAnother()
	{
		if (IsInvoking("StopMusicWithFade"))
			CancelInvoke("StopMusicWithFade");
		else if (nMusic == 1)
			CancelInvoke("PlayMusicWithFade");
		else if (IsInvoking("ResumeMusicWithFade"))
			CancelInvoke("ResumeMusicWithFade");
		else if (IsInvoking("StopMusicWithFadeAndPlayAfterDelay"))
			CancelInvoke("StopMusicWithFadeAndPlayAfterDelay");		
		else if (IsInvoking("PlayMusicWithFadeAfterDelay"))
			CancelInvoke("PlayMusicWithFadeAfterDelay");

		// Once the fade-out reaches zero, only game mode 0 picks a new clip; other modes restart
		// whatever clip is already set.
		if (_AudioSource.isPlaying == true && _AudioSource.volume <= 0)
		{
			_AudioSource.Stop();

			if (nGameMode == 0)
			{
				MusicAudioSelector ();
			}


			// The fade-out cancels itself before starting the fade-in, which runs
			// PlayMusicWithFade at once and then every 0.1 seconds.
			CancelInvoke("StopMusicWithFadeAndPlayAnother");
			InvokeRepeating (
					"PlayMusicWithFade"
					, 0
					, 0.1f);
		}
		else if (_AudioSource.isPlaying == true && _AudioSource.volume > 0)
		{
			_AudioSource.volume -= 0.03f;
		}
		else if (_AudioSource.isPlaying == false && nMusic == 0)
		{
			InvokeRepeating (
					"PlayMusicWithFade"
					, 0
					, 0.1f);
		}
		
		if (nMusic == 1)
		{
			_AudioSource.Stop();
			// CancelInvoke with no name stops every pending invoke on this component, including
			// ones that have nothing to do with music.
			CancelInvoke();
		}
	}
	
	//function which pause the music
	public void PauseMusicWithFade()
	{
		if (IsInvoking("StopMusicWithFade"))
			CancelInvoke("StopMusicWithFade");
		else if (IsInvoking("StopMusicWithFadeAndPlayAnother"))
			CancelInvoke("StopMusicWithFadeAndPlayAnother");
		else if (IsInvoking("ResumeMusicWithFade"))
			CancelInvoke("ResumeMusicWithFade");
		else if (IsInvoking("PlayMusicWithFade"))
			CancelInvoke("PlayMusicWithFade");

		// This pauses without fading: the volume drops to 0 right away, so a later
		// ResumeMusicWithFade ramps up from silence.
		_AudioSource.volume = 0;
		_AudioSource.Pause();
	}
	
	//function which resume the music
	public void ResumeMusicWithFade()
	{
		if (IsInvoking("StopMusicWithFade"))
			CancelInvoke("StopMusicWithFade");
		else if (IsInvoking("StopMusicWithFadeAndPlayAnother"))
			CancelInvoke("StopMusicWithFadeAndPlayAnother");
		else if (IsInvoking("PlayMusicWithFade"))
			CancelInvoke("PlayMusicWithFade");

		if (_AudioSource.isPlaying == false && nMusic == 0)
		{
			// A source that was stopped rather than paused stays silent after UnPause, so Play
			// restarts it from the beginning.
			_AudioSource.UnPause();
			if (_AudioSource.isPlaying == false)
				_AudioSource.Play();
		}

		// Uses the same 0.01 step and 0.4 cap as PlayMusicWithFadeAfterDelay; isPausedSounds
		// repeats this every 0.1 seconds, so a full resume takes about 4 seconds.
		if (_AudioSource.volume >= 0.4f)
		{
			_AudioSource.volume = 0.4f;
			CancelInvoke("ResumeMusicWithFade");
		}
		else if (_AudioSource.volume < 0.4f)
		{
			_AudioSource.volume += 0.01f;
		}
	}
	
	//function which play the hero's sound
	public void playEnvironmentSound(int SoundID, int action, Vector3 pos, float volume = 0.6f, bool is3dSound = false, bool isloop = true, float mindistanceVal = 0, float maxdistanceVal = 0)
	{
		// Action 1 stops the effect source and action 0 plays SoundID on it; any other action does
		// nothing.
		if (action == 1)
		{
			if (_AudioSource2.isPlaying == true)
			{
				_AudioSource2.Stop();
			}
		}
		else if (action == 0)
		{
			_AudioSource2.clip = _AudioClips[SoundID];
			_AudioSource2.loop = isloop;
			_AudioSource2.volume = volume;
			
			if(is3dSound)
			{
				_AudioSource2.spatialBlend = 1; // set it to 3D
				// The distance range is set only for 3D sound and defaults to 0 to 0; a 2D sound
				// keeps whatever range was set before.
				_AudioSource2.minDistance = mindistanceVal;
				_AudioSource2.maxDistance = maxdistanceVal;
			}
			else
			{
				_AudioSource2.spatialBlend = 0; // set it to 2D
			}

			// Moving the source's GameObject places the sound at pos, which matters only when
			// spatialBlend is 1.
			_AudioSource2GameObject.transform.position = pos;
			_AudioSource2.Play();
		}
	}

	public void isPausedSounds(bool flag)
	{
		if (flag)
		{
			PauseMusicWithFade();
			_AudioSource2.Pause();
			_AudioSource3.Pause();
		}
		else
		{			
			// Pausing is immediate, but resuming ramps the music back up over repeated invokes,
			// while the effect sources resume at their old volume at once.
			InvokeRepeating ("ResumeMusicWithFade", 0, 0.1f);			
			_AudioSource2.UnPause();
			_AudioSource3.UnPause();
		}

		// GetComponent returns only one AudioSource for each object, so any other sources on the
		// same object are left as they are.
		if (isSurpriseAiAvailable)
			if (CALVILIO_SurpriseAIplayer.SurpriseAI != null)
				if (CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource> () != null) 
				{
					if (flag)
						CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource> ().Pause ();
					else
						CALVILIO_SurpriseAIplayer.SurpriseAI.GetComponent<AudioSource> ().UnPause ();
				}

		foreach (GameObject dynObj in CALVILIO_ObjPlacing.dynObjList) {
			if (dynObj.GetComponent<AudioSource> () != null) {
				if (flag)
					dynObj.GetComponent<AudioSource> ().Pause ();
				else
					dynObj.GetComponent<AudioSource> ().UnPause ();
			}
		}

		foreach (GameObject movObj in CALVILIO_MovingObjPlacing.MovObjList) {
			if (movObj.GetComponent<AudioSource> () != null) {
				if (flag)
					movObj.GetComponent<AudioSource> ().Pause ();
				else
					movObj.GetComponent<AudioSource> ().UnPause ();
			}
		}

		// The placed-object lists and the static object array are walked with no null checks, so
		// each must exist when this is called.
		foreach (GameObject staticObj in PlayerObj.pObj.StaticGameObjectsArray) {
			if (staticObj.GetComponent<AudioSource> () != null) {
				if (flag)
					staticObj.GetComponent<AudioSource> ().Pause ();
				else
					staticObj.GetComponent<AudioSource> ().UnPause ();
			}
		}
		
	}

	public void Change_BGM()
	{
		// Any clip index may come up, including the current clip and clips 2 and 4, which the
		// random mode in MusicAudioSelector avoids.
		int id = CALVILIO_GameView.RandomValueGen (0, _AudioClips_BGM.Length);
		_AudioSource.clip = _AudioClips_BGM [id];
	}
	#endregion //-----------------------------------MUSIC/SOUND SECTION-------------------------------------------------

	#region ----------------------------------------LEVEL GEN DATA/SAVE RELATED FUNCTIONS----------------------------------------------
	
	private void Save_MissionObjPlacedInfo(int _levelID, int _Type ,List<CALVILIO_ObjInfo> pObjInfo)
	{
		List<string> pList = new List<string> ();
		
		for (int k = 0; k < pObjInfo.Count; k++)
		{
			var dataPath = JsonUtility.ToJson(pObjInfo.ElementAt(k));
			pList.Add(dataPath);
		}
		
		byte[] bytes;
		
		// Each JSON item gets a zero byte after it; for example, items {a} and {b} become the
		// bytes of "{a}\0{b}\0". ASCII encoding turns any non-ASCII character in the JSON into
		// '?'.
		bytes = pList
			.Select(s => s + "\0") // \0 is List item separator
			.SelectMany(s => Encoding.ASCII.GetBytes(s)) // Encode to list of bytes
				.ToArray(); // and then create array from the bytes received total bytes
		
		// The insert-or-update choice keeps one record for each level ID and type pair.
		if (!pCalvilioSavelevelData.isAlreadyPresent(_levelID, _Type))
		{
			pCalvilioSavelevelData.insertTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt (bytes));
		}
		else
		{
			pCalvilioSavelevelData.updateTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt (bytes));
		}
	}
	
	private List<CALVILIO_ObjInfo> retrive_Saved_MissionObjPlacedInfos(int _levelID, int _Type)
	{
		// In multiplayer mode nothing is loaded, so callers get null, just as when no record
		// exists.
		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) 
		{
			return null;
		}

		byte[] bytes = pCalvilioSavelevelData.getTableData(_levelID, _Type);
		
		if (bytes == null)
		{
			return null;
		}
		
		List<string> pList = new List<string> ();
		
		// The inner loop moves i to the next zero byte, the bytes from j up to i are copied out,
		// and the outer i++ steps over the separator. With "{a}\0{b}\0", the first item is bytes 0
		// to 2 and the next search starts at 4. The data must end with a zero byte, as
		// Save_MissionObjPlacedInfo writes it; an empty array gives an empty list, not null.
		for (int i = 0; i < bytes.Length; i++) 
		{
			int j = i;
			for (; bytes [i] != 0; i++)
			{
				// Search for \0 as separator. Where value is equal to 0.
			}
			
			int length = i - j;
			byte[] data = new byte[length];
			Array.Copy (bytes, j, data, 0, length);
			pList.Add (Encoding.ASCII.GetString (data));
		}
		
		List<CALVILIO_ObjInfo> pObjInfo = new List<CALVILIO_ObjInfo> ();

		for (int i = 0; i < pList.Count; i++)
			pObjInfo.Add (JsonUtility.FromJson<CALVILIO_ObjInfo> (pList.ElementAt (i)));
		
		return pObjInfo;
	}

	private void Save_LevelData(int _levelID, int _Type, CALVILIO_Missions pMission)
	{
		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) 
		{
			return;
		}

		// Type 5 missions go through ConvertArrayToString before serializing, and
		// retrive_Saved_LevelData applies GetArrayFromString after parsing; the two steps must
		// stay paired.
		if (pMission.nMissionType == 5)
			pCALVILIO_LevGenerator.ConvertArrayToString (ref pMission);

		var dataPath 		=JsonUtility.ToJson(pMission);
		// Mission data is encoded as UTF8, while placed-object lists use ASCII.
		byte[] bytes		=Encoding.UTF8.GetBytes(dataPath);
		
		if (!pCalvilioSavelevelData.isAlreadyPresent(_levelID, _Type))
		{
			pCalvilioSavelevelData.insertTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt (bytes));
		}
		else
		{
			pCalvilioSavelevelData.updateTableInfo(_levelID, _Type, CALVILIO_EncodeDecode.encrypt (bytes));
		}
		
	}

	private CALVILIO_Missions retrive_Saved_LevelData(int _levelID, int _Type)
	{
		if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode) {
			return null;
		}
		
		CALVILIO_Missions pCurrentMission 	= null;
		
		byte[] bytes = pCalvilioSavelevelData.getTableData(_levelID, _Type);
		
		if (bytes == null)
		{
			return null;
		}
		
		var newBonus 		=Encoding.UTF8.GetString(bytes);		
		pCurrentMission 	=JsonUtility.FromJson<CALVILIO_Missions>(newBonus);

		// Applying the same type 5 check after JsonUtility parsing restores the form that
		// Save_LevelData converted before saving.
		if (pCurrentMission.nMissionType == 5)
			pCALVILIO_LevGenerator.GetArrayFromString (ref pCurrentMission);

		return pCurrentMission;
	}
	#endregion //--------------------------------LEVEL GEN DATA/SAVE RELATED FUNCTIONS--------------------------------

	private CALVILIO_ZoneData selectStartPathInfo(int index_zone = -1)
	{
		// An index of -1 picks a random zone; the zone and the start entry within it are both
		// drawn through sysRandomWithSeed_Hero, so the results depend on the seed and on how many
		// draws came before.
		if (index_zone == -1)
			index_zone = CALVILIO_GameView.RandomValueGen_Obj (0, ZoneData.Count(), CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
		int Start_index = CALVILIO_GameView.RandomValueGen_Obj(0, ZoneData[index_zone].Count, CALVILIO_GameView.pMultiplayerManager.sysRandomWithSeed_Hero, "sysRandomWithSeed_Hero");
		return ZoneData [index_zone].ElementAt (Start_index);
	}
}
