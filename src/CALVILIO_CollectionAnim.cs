using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The flying-coin animation of a canvas: count images of a sprite fly along a quadratic Bezier
/// from start through control to end in duration seconds, launched interval seconds apart.
/// bCollectAnim is true while any of them is in flight.
/// </summary>
public class CALVILIO_CollectionAnim : MonoBehaviour
{
    public bool bCollectAnim;

    List<Image> images = new List<Image>();
    Vector3 vStart, vControl, vEnd;
    Vector3 vStartScale = Vector3.one, vMidScale = Vector3.one, vEndScale = Vector3.one;
    float fDuration, fInterval, fStrtTime;
    int nLastFrame = -1;

    public void SetCanvas_CollectionAnimData(Vector3 start, Vector3 control, Vector3 end, float duration, float interval, Sprite sprite, float width, float height, int count, int type)
    {
        vStartScale = vMidScale = vEndScale = Vector3.one;
        startAnim(gameObject, start, control, end, duration, interval, sprite, width, height, count);
    }

    /// <summary>
    /// Points are anchors on the screen (0 to 1) plus pixel offsets, and the scale goes from
    /// startScale through midScale to endScale.
    /// </summary>
    public void SetCanvas_CollectionAnimData_WorldSpace(GameObject parent, Vector2 startOffset, Vector2 controlOffset, Vector2 endOffset, Vector2 startAnchor, Vector2 controlAnchor, Vector2 endAnchor, Vector3 startScale, Vector3 midScale, Vector3 endScale, float duration, float interval, Sprite sprite, float width, float height, int count)
    {
        vStartScale = startScale;
        vMidScale = midScale;
        vEndScale = endScale;
        startAnim(parent, screenPoint(startAnchor, startOffset), screenPoint(controlAnchor, controlOffset), screenPoint(endAnchor, endOffset), duration, interval, sprite, width, height, count);
    }

    Vector3 screenPoint(Vector2 anchor, Vector2 offset)
    {
        return new Vector3(anchor.x * Screen.width + offset.x, anchor.y * Screen.height + offset.y, 0);
    }

    void startAnim(GameObject parent, Vector3 start, Vector3 control, Vector3 end, float duration, float interval, Sprite sprite, float width, float height, int count)
    {
        HideCanvas();
        vStart = start;
        vControl = control;
        vEnd = end;
        fDuration = duration;
        fInterval = interval;
        fStrtTime = Time.time;
        for (int i = 0; i < count; i++)
        {
            GameObject go = new GameObject("CollectionAnim_" + i);
            go.transform.SetParent(parent.transform, false);
            Image img = go.AddComponent<Image>();
            img.sprite = sprite;
            img.rectTransform.sizeDelta = new Vector2(width, height);
            go.transform.position = start;
            go.SetActive(false);
            images.Add(img);
        }
        bCollectAnim = true;
    }

    public bool GetAnimStatus()
    {
        return bCollectAnim;
    }

    /// <summary>
    /// Advances the flight; runs at most once a frame, from Update or from the canvas script.
    /// </summary>
    public void DrawCanvas_CollectionAnim()
    {
        if (!bCollectAnim || nLastFrame == Time.frameCount)
        {
            return;
        }
        nLastFrame = Time.frameCount;
        bool bFlying = false;
        for (int i = 0; i < images.Count; i++)
        {
            if (images[i] == null)
                continue;
            float t = (Time.time - fStrtTime - i * fInterval) / fDuration;
            if (t >= 1f)
            {
                Destroy(images[i].gameObject);
                images[i] = null;
                continue;
            }
            bFlying = true;
            if (t < 0)
                continue;
            GameObject go = images[i].gameObject;
            go.SetActive(true);
            go.transform.position = CALVILIO_EaseFunction.getBezierCurve(vStart, vControl, vEnd, t);
            go.transform.localScale = t < 0.5f ? Vector3.Lerp(vStartScale, vMidScale, t * 2) : Vector3.Lerp(vMidScale, vEndScale, t * 2 - 1);
        }
        if (!bFlying)
        {
            HideCanvas();
        }
    }

    /// <summary>
    /// Stops the animation and removes its images.
    /// </summary>
    public void HideCanvas()
    {
        foreach (Image img in images)
        {
            if (img != null)
                Destroy(img.gameObject);
        }
        images.Clear();
        bCollectAnim = false;
    }

    void Update()
    {
        DrawCanvas_CollectionAnim();
    }
}
