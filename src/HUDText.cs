/*
 * Spawns short-lived animated UI texts under targetPoint for damage numbers, crits or misses, and
 * boss warnings. The Add overloads store the font index, animator index, color and lifetime in
 * fields and then call the plain Add. That Add builds the Text object from the fields, so values
 * left by an earlier call carry over to later calls that don't set them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HUDText : MonoBehaviour
{
    public List<RuntimeAnimatorController> controllers;
    public Transform targetPoint;
    public List<Font> fonts;
    public int fontSize = 14;


    private int fontIndex;
    private int controllerIndex;
    private GameObject hudText;
    private Text txt;
    private bool singleton;
    private float lifeCycle;
    private Color color;

    //置顶伤害
    public void Add(string text, int fontIndex, int controllerIndex, float lifeCycle = 3.0f, bool singleton = false)
    {
        this.controllerIndex = controllerIndex;
        this.fontIndex = fontIndex;
        this.lifeCycle = lifeCycle;
        this.singleton = singleton;
        Add(text, lifeCycle, singleton);
    }
    //暴击，miss
    public void Add(string text, Color color, float lifeCycle = 3.0f, bool singleton = false)
    {
        // color is set only by this overload. The others reuse the last color given, or
        // default(Color) before any call.
        this.color = color;
        this.lifeCycle = lifeCycle;
        this.singleton = singleton;
        Add(text, lifeCycle, singleton);
    }
    //boss出现提示
    public void Add(string text, int fontIndex, float lifeCycle = 3.0f, bool singleton = false)
    {
        this.fontIndex = fontIndex;
        this.lifeCycle = lifeCycle;
        this.singleton = singleton;
        Add(text, lifeCycle, singleton);
    }
    //主角受伤
    public void Add(string text, float lifeCycle = 3.0f, bool singleton = false)
    {
        //default:Text
        if (singleton) DestroyAll();

        // Each text is a new child stretched to fill targetPoint, with anchors from 0 to 1 and
        // zero offsets. It is destroyed after lifeCycle seconds, and when singleton is set, all
        // earlier texts are cleared first.
        hudText = new GameObject();
        hudText.name = "HUDText_" + text;
        hudText.transform.SetParent(targetPoint);
        hudText.transform.localPosition = Vector3.zero;
        hudText.transform.localRotation = Quaternion.identity;

        txt = hudText.AddComponent<Text>();
        var rt = txt.GetComponent<RectTransform>();
        rt.anchorMin = Vector2.zero;
        rt.anchorMax = Vector2.one;
        rt.offsetMin = Vector2.zero;
        rt.offsetMax = Vector2.zero;

        txt.alignment = TextAnchor.MiddleCenter;
        // fontIndex and controllerIndex must be valid indexes into fonts and controllers.
        txt.font = fonts[fontIndex];
        txt.fontSize = fontSize;
        txt.color = color;
        txt.text = text;
        var animator = hudText.AddComponent<Animator>();

        animator.runtimeAnimatorController = controllers[controllerIndex];

        Destroy(hudText, lifeCycle);
    }

    public void DestroyAll()
    {
        // The texts live under targetPoint. Its children are queued for destruction, which Unity
        // runs at the end of the frame. The indexes stay valid while this loop runs.
        for (int i = 0; i < targetPoint.childCount; i++)
        {
            Destroy(targetPoint.GetChild(i).gameObject);
        }
    }
}
