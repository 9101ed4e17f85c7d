/*
 * Moves pickup icons and word texts along quadratic Bezier curves on screen. Each pending
 * animation comes from the hero's shared pBezierAnimation list. Awake gathers this object's
 * children as a pool of image slots and hides them, and OnEnable restores the visibility of slots
 * already bound to records. In screen modes 1, 23 or 24, each Update calls Draw_PickupAnim, which
 * binds each unbound record to a slot, places and sizes that slot from the record's fTime, and
 * advances fTime. When fTime reaches 1, Draw_PickupAnim hides the slot and removes the record. The
 * static objVal cursor picks the slot for the next binding and wraps around.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PickupAnimScript : MonoBehaviour
{
    /// <summary>
    /// Pool of this object's direct children in sibling order, filled once in Awake and indexed by
    /// objVal when a sprite record is bound.
    /// </summary>
    private GameObject[] pickupObj;

    /// <summary>
    /// Index of the slot the next unbound record takes. Because it is static, all instances share
    /// it, and any instance's Awake resets it to 0.
    /// </summary>
    private static int objVal;

    private void Awake()
    {
        objVal = 0;
        // Sized from the child count at Awake time, so children added later are never part of the
        // pool.
        pickupObj = new GameObject[transform.childCount];
        var index = 0;
        // Enumerating a Transform yields only its direct children, in sibling order, so
        // pickupObj[k] is the k-th child.
        foreach (Transform child in transform)
        {
            pickupObj[index] = child.gameObject;
            // Slots start hidden and become visible only when Draw_PickupAnim binds them to a
            // record.
            pickupObj[index].SetActive(false);
            index++;
        }
    }

    /// <summary>
    /// Re-shows the slot of every record already bound (createdComponent true), so an animation
    /// that was in flight when this object was disabled is visible again.
    /// </summary>
    private void OnEnable()
    {
        for (var i = 0; i < CALVILIO_GameView.pHero.nBezierAnimUIelementCount; i++)
        {
            if (CALVILIO_GameView.pHero != null && CALVILIO_GameView.pHero.pBezierAnimation != null &&
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i) != null &&
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).createdComponent)
            {
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).GO.SetActive(true);
            }
            else if (CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).createdComponent &&
                     CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).GO != null)
            {
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).GO.SetActive(false);
            }
        }

        // When the pool has more children than there are records, this block looks up the extra
        // children by names equal to their index.
        if (gameObject.transform.childCount != CALVILIO_GameView.pHero.nBezierAnimUIelementCount &&
            gameObject.transform.childCount > CALVILIO_GameView.pHero.nBezierAnimUIelementCount)
        {
            for (var i = CALVILIO_GameView.pHero.nBezierAnimUIelementCount; i < gameObject.transform.childCount;
                i++)
            {
                // Hiding happens only when no records remain. With 5 children and a count of 0,
                // the children named "0" to "4" are hidden. With a count of 2, the loop runs for i
                // = 2 to 4 but hides nothing.
                if (CALVILIO_GameView.pHero.nBezierAnimUIelementCount == 0)
                {
                    var pPCV = transform.Find(i.ToString()).gameObject;
                    if (pPCV != null)
                    {
                        pPCV.SetActive(false);
                    }
                }
            }
        }
    }

    private void Update()
    {
        // Animation runs only in screen modes 1, 23 and 24, and only while there is at least one
        // record.
        if (CALVILIO_GameView.nScreenMode == 1 ||
            CALVILIO_GameView.nScreenMode == 23 || CALVILIO_GameView.nScreenMode == 24)
        {
            if (CALVILIO_GameView.pHero.nBezierAnimUIelementCount > 0)
            {
                Draw_PickupAnim();
            }
        }
    }

    /// <summary>
    /// Holds two near-identical loops. The multiplayer loop uses MP_WordFindingPickupText, copies
    /// font sizes and sends sprite-less records to text slots. The single-player loop uses
    /// WordFindingPickupText; in modes 23 and 24 it also refreshes the coin label and plays a sound
    /// after each finished record.
    /// </summary>
    private void Draw_PickupAnim()
    {
        if (CALVILIO_GameView.pMultiplayerManager.pMultiplyerData.bMultiPlayerMode)
        {
            // The bound is reread on every pass because nBezierAnimUIelementCount is reassigned
            // after each RemoveAt below.
            for (var j = 0; j < CALVILIO_GameView.pHero.nBezierAnimUIelementCount; j++)
            {
                // Wraps the cursor back to the first slot once it passes the end of the child
                // pool.
                if (objVal >= gameObject.transform.childCount)
                {
                    objVal = 0;
                }

                // In mission type 3 only slots 0 to 3 are cycled, so objVal 4 goes back to 0.
                if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 3 && objVal > 3)
                {
                    objVal = 0;
                }

                // Records without a sprite are likewise limited to the first four slots.
                if (CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).pSprite == null && objVal > 3)
                {
                    objVal = 0;
                }


                // Binding happens once per record. createdComponent marks that GO and img_Rect
                // already point at a slot.
                if (!CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).createdComponent)
                {
                    // In mission type 3, a word-finding record takes a text slot, and its text and
                    // font size are copied from the record.
                    if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 3 &&
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).isWordFinding)
                    {
                        if (!CALVILIO_GameView.MP_WordFindingPickupText[objVal].activeInHierarchy)
                        {
                            CALVILIO_GameView.MP_WordFindingPickupText[objVal].SetActive(true);
                        }

                        CALVILIO_GameView.MP_WordFindingPickupText[objVal].GetComponent<TextMeshProUGUI>().text =
                            CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).textToDisplay;
                        CALVILIO_GameView.MP_WordFindingPickupText[objVal].GetComponent<TextMeshProUGUI>().fontSize =
                            CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fFontSize;

                        // The slot's RectTransform is stored on the record so that the movement
                        // code below, and later frames, work through img_Rect.
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).img_Rect =
                            CALVILIO_GameView.MP_WordFindingPickupText[objVal].GetComponent<RectTransform>();
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).GO =
                            CALVILIO_GameView.MP_WordFindingPickupText[objVal];
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).createdComponent = true;
                        // Advances the cursor so the next unbound record in this or a later frame
                        // takes the following slot.
                        objVal++;
                    }
                    else if (CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).pSprite == null)
                    {
                        // Any record without a sprite is shown as textToDisplay in a text slot,
                        // even outside mission type 3.
                        if (!CALVILIO_GameView.MP_WordFindingPickupText[objVal].activeInHierarchy)
                        {
                            CALVILIO_GameView.MP_WordFindingPickupText[objVal].SetActive(true);
                        }

                        CALVILIO_GameView.MP_WordFindingPickupText[objVal].GetComponent<TextMeshProUGUI>().text =
                            CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).textToDisplay;
                        CALVILIO_GameView.MP_WordFindingPickupText[objVal].GetComponent<TextMeshProUGUI>().fontSize =
                            CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fFontSize;

                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).img_Rect =
                            CALVILIO_GameView.MP_WordFindingPickupText[objVal].GetComponent<RectTransform>();
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).GO =
                            CALVILIO_GameView.MP_WordFindingPickupText[objVal];
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).createdComponent = true;
                        objVal++;
                    }
                    else
                    {
                        // Sprite records take an image child from pickupObj, whose Image gets the
                        // record's sprite.
                        if (!pickupObj[objVal].activeInHierarchy)
                        {
                            pickupObj[objVal].SetActive(true);
                        }

                        pickupObj[objVal].GetComponent<Image>().sprite =
                            CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).pSprite;

                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).img_Rect =
                            pickupObj[objVal].GetComponent<RectTransform>();
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).GO = pickupObj[objVal];
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).createdComponent = true;
                        objVal++;
                    }
                }

                // Quadratic Bezier x: (1-t)²·StrtPos + 2(1-t)t·IntermediatePos + t²·TarPos. With t
                // = 0.5 and x values 0, 100 and 200, this gives 0.25·0 + 0.5·100 + 0.25·200 = 100.
                var x = Mathf.Pow(1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).StrtPos.x +
                        2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime), 1) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).IntermediatePos.x +
                        Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).TarPos.x;
                // The same curve applied to y, using the same three control points.
                var y = Mathf.Pow(1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).StrtPos.y +
                        2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime), 1) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).IntermediatePos.y +
                        Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).TarPos.y;

                // Only non-word records are resized; word texts keep the slot's own size.
                if (!CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).isWordFinding)
                {
                    // Width uses the same Bezier weights over start, center and end widths, so it
                    // equals fstrtWidth at t = 0 and fendWidth at t = 1.
                    var width = Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime), 2) *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fstrtWidth +
                                2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime), 1) *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fcenterWidth +
                                Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime, 2) *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fendWidth;
                    var height = Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime), 2) *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fstrtHeight +
                                 2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime), 1) *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fcenterHeight +
                                 Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime, 2) *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fendHeight;

                    // Applies the interpolated width and height to the slot's RectTransform.
                    CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).img_Rect.sizeDelta =
                        new Vector2(width, height);
                }

                // Record y values count from the top of the screen, and Screen.height - y converts
                // them to screen pixels counted from the bottom. On a 1080-pixel-high screen, y =
                // 100 becomes 980.
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).img_Rect.transform.position =
                    new Vector2(x, Screen.height - y);

                // fTime grows by deltaTime·fAnimSpd·2, so a curve takes 1/(2·fAnimSpd) seconds.
                // For example, fAnimSpd 0.5 gives one second.
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime +=
                    Time.deltaTime * (CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fAnimSpd * 2);

                // Until fTime reaches 1 the record stays. The frame that crosses 1 was drawn with
                // the value before the increment.
                if (!(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).fTime >= 1)) continue;

                // Hides the slot and clears the binding so that slot can be taken by a later
                // record.
                if (CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).createdComponent)
                {
                    CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).GO.SetActive(false);
                    CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(j).createdComponent = false;
                }

                // Drops the finished record and resyncs the count that the loop bound and Update
                // read.
                CALVILIO_GameView.pHero.pBezierAnimation.RemoveAt(j);
                CALVILIO_GameView.pHero.nBezierAnimUIelementCount = CALVILIO_GameView.pHero.pBezierAnimation.Count;
            }
        }

        else
        {
            // The single-player loop has the same cursor wrap and binding, but no sprite-less text
            // branch and no font-size copy.
            for (var i = 0; i < CALVILIO_GameView.pHero.nBezierAnimUIelementCount; i++)
            {
                if (objVal >= gameObject.transform.childCount)
                {
                    objVal = 0;
                }

                // Mission type 3 again limits the cursor to slots 0 to 3.
                if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 3 && objVal > 3)
                {
                    objVal = 0;
                }

                if (!CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).createdComponent)
                {
                    // Word-finding records in mission 3 take a slot from WordFindingPickupText;
                    // only the text is copied.
                    if (CALVILIO_GameView.pHero.pMissionData.nMissionType == 3 &&
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).isWordFinding)
                    {
                        if (!CALVILIO_GameView.WordFindingPickupText[objVal].activeInHierarchy)
                        {
                            CALVILIO_GameView.WordFindingPickupText[objVal].SetActive(true);
                        }

                        CALVILIO_GameView.WordFindingPickupText[objVal].GetComponent<TextMeshProUGUI>().text =
                            CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).textToDisplay;

                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).img_Rect =
                            CALVILIO_GameView.WordFindingPickupText[objVal].GetComponent<RectTransform>();
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).GO =
                            CALVILIO_GameView.WordFindingPickupText[objVal];
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).createdComponent = true;
                        objVal++;
                    }
                    else
                    {
                        // Every other record, with or without a sprite, takes an image child from
                        // pickupObj.
                        if (!pickupObj[objVal].activeInHierarchy)
                        {
                            pickupObj[objVal].SetActive(true);
                        }

                        pickupObj[objVal].GetComponent<Image>().sprite =
                            CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).pSprite;

                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).img_Rect =
                            pickupObj[objVal].GetComponent<RectTransform>();
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).GO = pickupObj[objVal];
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).createdComponent = true;
                        objVal++;
                    }
                }

                // Same quadratic Bezier position as the multiplayer loop, from StrtPos,
                // IntermediatePos and TarPos.
                var x = Mathf.Pow(1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).StrtPos.x +
                        2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime), 1) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).IntermediatePos.x +
                        Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).TarPos.x;
                var y = Mathf.Pow(1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).StrtPos.y +
                        2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime), 1) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).IntermediatePos.y +
                        Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime, 2) *
                        CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).TarPos.y;

                // As above, only non-word records are resized from the start, center and end
                // dimensions.
                if (!CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).isWordFinding)
                {
                    var width = Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime), 2) *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fstrtWidth +
                                2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime), 1) *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fcenterWidth +
                                Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime, 2) *
                                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fendWidth;
                    var height = Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime), 2) *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fstrtHeight +
                                 2 * Mathf.Pow((1 - CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime), 1) *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fcenterHeight +
                                 Mathf.Pow(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime, 2) *
                                 CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fendHeight;

                    CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).img_Rect.sizeDelta =
                        new Vector2(width, height);
                }

                // Position is flipped against Screen.height in the same way as in the multiplayer
                // loop.
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).img_Rect.transform.position =
                    new Vector2(x, Screen.height - y);

                // Advances fTime at twice fAnimSpd per second, as in the multiplayer loop.
                CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime +=
                    Time.deltaTime * (CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fAnimSpd * 2);
                
                if (!(CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).fTime >= 1)) continue;

                // Frees the slot for reuse before the record is removed.
                if (CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).createdComponent)
                {
                    CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).GO.SetActive(false);
                    CALVILIO_GameView.pHero.pBezierAnimation.ElementAt(i).createdComponent = false;
                }

                // Removes the finished record and resyncs the count.
                CALVILIO_GameView.pHero.pBezierAnimation.RemoveAt(i);
                CALVILIO_GameView.pHero.nBezierAnimUIelementCount = CALVILIO_GameView.pHero.pBezierAnimation.Count;

                // Only in screen modes 23 and 24 does a finished record also update the coin
                // display and play a sound.
                if (CALVILIO_GameView.nScreenMode != 23 && CALVILIO_GameView.nScreenMode != 24) continue;

                // Walks TopBar, then Image_coin, then count on the multiplayer game-over canvas,
                // and writes the current total coin count as text.
                CALVILIO_GameView.pMultiplayerManager.MP_GameOver_canvas.transform.Find("TopBar").transform
                    .Find("Image_coin").transform.Find("count").GetComponent<TextMeshProUGUI>().text =
                    string.Empty + CALVILIO_Constants.nTotNoOfCoins;
                CALVILIO_GameView.pHero.playSound(2, 1f, false);
            }
        }
    }
}
