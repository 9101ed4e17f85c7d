/*
 * Shows a toast for about three seconds after each enable. Awake caches the background and text
 * colours, and OnEnable restores them and resets the timer. Update fades both alphas down from
 * 0.75 after two seconds and deactivates the object after three.
 */
using UnityEngine;
using UnityEngine.UI;

using Random = UnityEngine.Random;

public class ToastScript : MonoBehaviour
{
    Image ToastBg;
    Text ToastTxt;
    Color BgClr;
    Color TxtClr;
    float StartTime;

    private void Awake()
    {
        ToastBg = this.transform.Find("ToastBg").GetComponent<Image>();
        ToastTxt = this.transform.Find("ToastBg").transform.Find("Tst_Txt").GetComponent<Text>();

        BgClr = ToastBg.color;
        TxtClr = ToastTxt.color;
    }

    void OnEnable()
    {
        StartTime = 0.0f;

        ToastBg.color = BgClr;
        ToastTxt.color = TxtClr;
    }

    void OnDisable()
    {
        this.CancelInvoke();
        StartTime = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        StartTime += Time.deltaTime;
        if (StartTime > 3.0f)
        {
            this.gameObject.SetActive(false);
        }

        if (StartTime > 2.0f)
        {
            // At StartTime 2.5 the alpha is 0.25; it reaches zero at 2.75, before the object hides
            // at 3.
            ToastBg.color = new Color(BgClr.r, BgClr.g, BgClr.b, 0.75f - (StartTime - 2.0f));
            ToastTxt.color = new Color(TxtClr.r, TxtClr.g, TxtClr.b, 0.75f - (StartTime - 2.0f));
        }
    }
}
