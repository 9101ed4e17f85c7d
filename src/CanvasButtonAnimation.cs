/*
 * Drives a button's Animator from pointer input. Awake adds an Animator, overrides four states of
 * the given controller with this component's clips, and records the button's anchored position and
 * scale. OnDisable restores those, so an interrupted animation does not leave the button moved or
 * scaled. Each frame, Update turns mouse or touch input into NONE, BEGAN or ENDED and writes it to
 * the ANIM_STATE parameter, but only when the state changes and either this button is the selected
 * object or it is idle with a no-touch animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class CanvasButtonAnimation : MonoBehaviour
{
	public bool hasNoTouchAnim;
	public bool hasOnEnabledAnim;
	public bool playEnabledOnlyOnce;
	public float onEnabledDelayTime;
	public RuntimeAnimatorController controllerName;
	private bool isPlayingNoTouchAnim;
	public AnimationClip OnEnabledAnim;
	public AnimationClip OnPressedAnim;
	public AnimationClip OnEndAnim;
	public AnimationClip IdleAnim;
	private AnimatorOverrideController AnimOverRider;
	private Animator anim;
	private int enabledCount;
	public enum ANIM_STATE
	{
		NONE=0,
		BEGAN,
		ENDED,
		ON_ENABLED
	}
	private int currState;
	private int prevState;
	private RectTransform transBeforeAnim;
	private Vector3 scaleBeforeAnim;
	private Vector3 anchoredPositionBeforeAnim;	
	void Awake()
	{
		if(anim==null)
		{
			anim=gameObject.AddComponent<Animator>();
		}
		else
		{
			anim=gameObject.GetComponent<Animator>();
		}
		anim.runtimeAnimatorController=controllerName;
		AnimOverRider=new AnimatorOverrideController();
		AnimOverRider.runtimeAnimatorController=anim.runtimeAnimatorController;
		// The keys are clip names in the base controller; the four public clips replace them.
		AnimOverRider["ButtonOnEnabledAnim"]=OnEnabledAnim;
		AnimOverRider["ButtonOnPressAnim"]=OnPressedAnim;
		AnimOverRider["ButtonOnEndAnim"]=OnEndAnim;
		AnimOverRider["ButtonNoneAnimation"]=IdleAnim;
		anim.runtimeAnimatorController=AnimOverRider;
		anim.SetInteger("ANIM_STATE", (int)ANIM_STATE.NONE);
		enabledCount = 0;

        transBeforeAnim = GetComponent<RectTransform>();

        anchoredPositionBeforeAnim = transBeforeAnim.anchoredPosition;
        scaleBeforeAnim = transBeforeAnim.localScale;
    }
    void OnDisable()
    {
        CancelInvoke();
        transBeforeAnim.anchoredPosition = anchoredPositionBeforeAnim;
        transBeforeAnim.localScale = scaleBeforeAnim;
    }

    void OnEnable()
	{
		// The first enable, which follows Awake, skips the enable animations; they play only from
		// the second enable on.
		if(enabledCount++ == 0)
			return;
		if(hasNoTouchAnim && onEnabledDelayTime == 0)
		{
			anim.SetBool("hasNoTouchAnim", true);
		}
		else if(hasNoTouchAnim && onEnabledDelayTime != 0)
		{
			// With a delay, playDelayedOnEnabledAnim sets the flag later; CancelInvoke in
			// OnDisable drops a call that is still pending.
			Invoke("playDelayedOnEnabledAnim", onEnabledDelayTime);
		}
		if(hasOnEnabledAnim)
		{
			currState = (int)ANIM_STATE.ON_ENABLED;
			anim.Play("OnEnabled");
		}
		// -1 matches no state, so the next Update always processes its input.
		prevState = -1;
		isPlayingNoTouchAnim = false;
		// Clearing the flag stops later enables from replaying the enabled animation.
		if(playEnabledOnlyOnce)
		{
			hasOnEnabledAnim=false;
		}
	}
	void playDelayedOnEnabledAnim()
	{
        anim.SetBool("hasNoTouchAnim", true);
    }
	void Update()
	{
		// Input anywhere on the screen counts here; the selected-object test below decides whether
		// it reaches this button's animator.
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButton(0) || Input.GetMouseButtonUp(0) || (Application.platform==RuntimePlatform.Android && Input.touchCount>0))
		{
			if(Input.GetMouseButtonDown(0) || Input.GetMouseButton(0) || (Application.platform==RuntimePlatform.Android && (Input.GetTouch(0).phase==TouchPhase.Began || Input.GetTouch(0).phase==TouchPhase.Moved)))
			{
				currState = (int)ANIM_STATE.BEGAN;
			}
			else if(Input.GetMouseButtonUp(0) || (Application.platform==RuntimePlatform.Android && (Input.GetTouch(0).phase==TouchPhase.Ended || Input.GetTouch(0).phase==TouchPhase.Canceled)))
			{
				currState = (int)ANIM_STATE.ENDED;
			}
			else
			{
				currState = (int)ANIM_STATE.NONE;
			}
		}
		else
		{
			currState = (int)ANIM_STATE.NONE;
		}	
		
		// Only state changes are passed to the animator.
		if(currState == prevState)
		{
			return;
		}

		if(currState==(int)ANIM_STATE.NONE && isPlayingNoTouchAnim)
		{
			return;
		}

		if(currState == (int)ANIM_STATE.NONE && hasNoTouchAnim && isPlayingNoTouchAnim)
		{
			return;
		}

		// && binds tighter than ||, so this reads as (idle with a no-touch animation) or (this
		// button is selected).
		if(currState == (int)ANIM_STATE.NONE && hasNoTouchAnim || EventSystem.current.currentSelectedGameObject == gameObject)
		{
			if(currState == (int)ANIM_STATE.NONE)
			{
				anim.SetInteger("ANIM_STATE", (int)ANIM_STATE.NONE);
			}
			else if(currState == (int)ANIM_STATE.BEGAN)
			{
				anim.SetInteger("ANIM_STATE", (int)ANIM_STATE.BEGAN);
			}
			else if(currState == (int)ANIM_STATE.ENDED)
			{
				anim.SetInteger("ANIM_STATE", (int)ANIM_STATE.ENDED);
			}
			if(currState == (int)ANIM_STATE.NONE && hasNoTouchAnim)
			{
				isPlayingNoTouchAnim = true;
			}
			else
			{
				isPlayingNoTouchAnim = false;
			}
		}	
		// prevState is updated even when the animator was left alone, so the same state is not
		// tried again next frame.
		prevState = currState;
	}
}
