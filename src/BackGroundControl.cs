/*
 * Slides this transform to showPositon over 1.5 s when EnterGame fires, and back to its starting
 * local position over 1.5 s on GameEnd. It listens for both events only while enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ZendaRa;

public class BackGroundControl : MonoBehaviour
{
    public Vector3 showPositon;
    private Vector3 startPosition;

    private void OnEnable()
    {
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.EnterGame, ShowBackGroundTween);
        Singleton<XJEventManager>.Instance.AddListener(XJEventType.GameEnd, HideBackGroundTween);
    }

    private void OnDisable()
    {
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.EnterGame, ShowBackGroundTween);
        Singleton<XJEventManager>.Instance.RemoveListener(XJEventType.GameEnd, HideBackGroundTween);

    }
    private void Start()
    {
        // The resting position is recorded once, and HideBackGroundTween returns the transform
        // here.
        startPosition = transform.localPosition;
    }


    private void ShowBackGroundTween(System.Object sender, EventArgs args)
    {
        transform.DOLocalMove(showPositon, 1.5f);
    }

    private void HideBackGroundTween(System.Object sender, EventArgs args)
    {
        transform.DOLocalMove(startPosition, 1.5f);
    }



}
