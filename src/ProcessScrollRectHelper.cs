/*
 * Horizontal day selector that snaps to the nearest item. Init measures the mask and derives
 * spacing from itemCountInContainer; on its first call it builds one pooled Day item per arcade
 * stage. Every frame, Update eases the panel toward the nearest item, and SetStartPosition jumps
 * there directly. Update reads fields set by Init, so Init has to run before the object is
 * enabled, as the home menu's Arcade handler does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZendaRa;

public class ProcessScrollRectHelper : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public static ProcessScrollRectHelper instance;

    private List<GameObject> itemList;//保存子对象的列表
    private RectTransform scrollPanelRt;
    private Text stageText;
    private Text describeText;

    /// <summary>
    /// Set in the Inspector. It divides the container width, so it must not be zero.
    /// </summary>
    public int itemCountInContainer; //容器内物体数目

    public float itemScaleScope;//中间缩放比例
    public float baseScale;//基准缩放比例

    /// <summary>
    /// containerWidth is the mask width. itemEdgeSpacing is half of it, and itemSpacing is the
    /// width divided by itemCountInContainer. For example, a width of 800 with 4 items gives 400
    /// and 200.
    /// </summary>
    private float containerWidth;
    private float itemEdgeSpacing;
    private float itemSpacing;

    private bool initOnce;

    private int currentIndex = 0;

    public RectTransform ScrollPanelRt
    {
        get
        {
            return scrollPanelRt;
        }
    }
    public float ItemSpacing
    {
        get
        {
            return itemSpacing;
        }
    }

    public int CurrentIndex
    {
        get
        {
            return currentIndex;
        }
    }

    //===========================================
    //List Controller
    void OnEnable()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        SetContentStatus();
    }

    public void Init()
    {
        instance = this;
        stageText = transform.Find("Mask/Stage").GetComponent<Text>();
        describeText = transform.Find("Mask/Describe").GetComponent<Text>();
        scrollPanelRt = transform.Find("Mask/Panel").GetComponent<RectTransform>();
        containerWidth = transform.Find("Mask").GetComponent<RectTransform>().sizeDelta.x;
        stageText.text = LTLocalization.GetText("141");
        // Random.Range with ints excludes 150, so the description key is one of 142 to 149.
        describeText.text = LTLocalization.GetText(string.Empty + UnityEngine.Random.Range(142, 150));
        // Spacing is computed before LoadObjects, which uses itemSpacing for item positions and
        // panel width.
        itemEdgeSpacing = containerWidth / 2;
        itemSpacing = containerWidth / itemCountInContainer;
        if (!initOnce)
        {
            LoadObjects();
            initOnce = true;
        }
        // Because itemEdgeSpacing equals half the container width, this equals the snap target for
        // currentIndex.
        scrollPanelRt.anchoredPosition = new Vector2(-currentIndex * itemSpacing, scrollPanelRt.anchoredPosition.y);
    }

    private void LoadObjects()
    {
        itemList = new List<GameObject>();//物体GameObject数组
        //获取物体数
        int totalArcadeNum = GameData.Instance.dataUnion.totalArcadeNum;
        int currentStage = GameData.Instance.profileData.CurrStageProcess;

        //设置滑动范围
        float delta = (totalArcadeNum - 1) * itemSpacing + containerWidth;
        scrollPanelRt.sizeDelta = new Vector2(delta, scrollPanelRt.sizeDelta.y);

        for (int i = 0; i < totalArcadeNum; i++)
        {
            //创建物体
            GameObject dayItem = ResourceManager.Instance.GetObjectFromPool("View/FightScene/Day_item", true, 5, typeof(DayItemManager), false);
            DayItemManager dayItemManager = dayItem.GetComponent<DayItemManager>();
            dayItem.transform.Find("Text").GetComponent<Text>().text = "Day" + (i + 1);
            dayItem.transform.SetParent(scrollPanelRt, false);
            //设置位置旋转缩放,位置
            dayItem.transform.localPosition = new Vector3(i * itemSpacing + itemEdgeSpacing, 20, 0);
            dayItem.transform.localScale = Vector3.one * baseScale;
            dayItem.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));

            // Items below CurrStageProcess - 100 are unlocked. For example, 105 unlocks indices 0
            // to 4 (Day1 to Day5).
            if (i < currentStage - 100)
            {
                dayItemManager.Init(true, i + 1);
                dayItem.transform.Find("Text").GetComponent<Text>().color = Color.white;
            }

            itemList.Add(dayItem); //添加到容节点
        }
    }

    /// <summary>
    /// index is zero-based; the item's label number is index + 1.
    /// </summary>
    public void RefreshLock(int index)
    {
        itemList[index].GetComponent<DayItemManager>().Init(true, index + 1);
        itemList[index].transform.Find("Text").GetComponent<Text>().color = Color.white;
    }
    private void SetContentStatus()
    {
        // The edge terms cancel, so this is round(-x / spacing). With x at -350 and spacing 200,
        // that is round(1.75) = 2, and the target is -400. Each frame then moves 20% of the way,
        // so -350 becomes -360.
        currentIndex = Mathf.RoundToInt((-scrollPanelRt.anchoredPosition.x + containerWidth / 2 - itemEdgeSpacing) / itemSpacing);

        // When the computed index is outside the item list, the panel is left where it is.
        if (currentIndex >= 0 && currentIndex < itemList.Count)
        {
            scrollPanelRt.anchoredPosition = Vector2.Lerp(scrollPanelRt.anchoredPosition, new Vector2(-(currentIndex * itemSpacing + itemEdgeSpacing - containerWidth / 2), scrollPanelRt.anchoredPosition.y), 0.2f);
        }
    }

    public void SetStartPosition(int index)
    {
        currentIndex = index;
        // Jumps without easing. An index outside the item range stays where it is placed, because
        // SetContentStatus's range check then fails.
        scrollPanelRt.anchoredPosition = new Vector2(-(currentIndex * itemSpacing + itemEdgeSpacing - containerWidth / 2), scrollPanelRt.anchoredPosition.y);
    }

    public void OnBeginDrag(PointerEventData eventData)
    {

    }

    public void OnDrag(PointerEventData eventData)
    {

    }

    public void OnEndDrag(PointerEventData eventData)
    {

    }
}
