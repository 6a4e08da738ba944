/*
 * Slides a background strip horizontally to follow ProcessScrollRectHelper's current index at 137
 * units per step, wrapping every 80 steps. Init must run before StartMoveBg, because Update
 * touches the panel only once moving has started. The static instance points at this object only
 * while it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using ZendaRa;

public class BackGround:MonoBehaviour
{
    private RectTransform scrollPanelRt;
    public static BackGround instance;
    private bool startMove;
    int index;
    int lastindex;
    private void OnEnable ()
    {
        instance = this;
    }




    private void OnDisable ()
    {
        instance = null;
    }

    private void Start ()
    {

    }

    private void Update()
    {
        lastindex = index;
        // The index wraps to 0..79.
        index = ProcessScrollRectHelper.instance.CurrentIndex % 80;
        if (startMove) {
            // Past -10960, which is 80 steps of 137, the strip resets to the start.
            if (scrollPanelRt.anchoredPosition.x < -10960) 
            {
                scrollPanelRt.anchoredPosition = new Vector2 (0, 0);
            }
            if (index == 0) {
                scrollPanelRt.anchoredPosition = new Vector2 (0, 0);
            }else if (index == 79 && lastindex == 0) {
                scrollPanelRt.anchoredPosition = new Vector2 (-137*80, 0);
            }else{
                scrollPanelRt.anchoredPosition = Vector2.Lerp (scrollPanelRt.anchoredPosition, new Vector2 (-index * 137, 0), 0.2f);
            }
        } 
        
    }

    public void Init()
    {
       scrollPanelRt = transform.Find("Panel").GetComponent<RectTransform>();
        // Starts 20 steps in, at -2740.
        scrollPanelRt.anchoredPosition = new Vector2(-137 * 20, scrollPanelRt.anchoredPosition.y);   
    }

    public void StartMoveBg()
    {
        startMove = true;
    }
}
