/*
 * Builds a vertical scroll list of pooled scarf items from the game data and snaps the panel to
 * the nearest row each frame. Init measures the container, creates the items once and places the
 * panel at currentIndex. Update then eases the panel toward the row it is closest to. The items'
 * equip buttons call Choose with their list index, which keeps at most one scarf equipped and in
 * step with the profile's current scarf id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZendaRa;
using ZendaRa.StrategyGameKit;


public class ScarfDetail: MonoBehaviour,IBeginDragHandler,IEndDragHandler,IDragHandler
{
    /// <summary>
    /// Set while enabled so list items can reach this list through the static field, and null while
    /// disabled.
    /// </summary>
    public static ScarfDetail instance = null;
    List<GameObject> itemList = null;
    RectTransform scrollPanelRt;
    float containerHeight;
    float itemEdgeSpacing;
    float itemSpacing;       // the vertical size of one item
    public int itemCountInContainer;        // the number displayed in one container
    bool initOnce = false;
    int currentIndex = 0;
    List<ScarfData> scarfList;
    /// <summary>
    /// Index in itemList of the equipped row, or -1 when none is equipped; this is not the scarf's
    /// data id.
    /// </summary>
    int currentScarfId;
    
    private void OnEnable()
    {
        instance = this;
    }
    void OnDisable()
    {
        instance = null;
    }
    void Start()
    {
        Init();
    }
    void Update()
    {
        SetContentStatus();
    }

    public void Init()
    {
        scrollPanelRt = transform.Find("Mask/Panel").GetComponent<RectTransform>();
        containerHeight = this.gameObject.GetComponent<RectTransform>().sizeDelta.y;
        itemEdgeSpacing = containerHeight / 2;
        // Example: a 500-high container showing 5 items gives itemSpacing 100 and itemEdgeSpacing
        // 250.
        itemSpacing = containerHeight / itemCountInContainer;
        if (!initOnce)
        {
            LoadObjects();
            initOnce = true;
        }
        scrollPanelRt.anchoredPosition = new Vector2(scrollPanelRt.anchoredPosition.x, currentIndex * itemSpacing);
    }

    void LoadObjects()
    {
        currentScarfId = -1;
        itemList = new List<GameObject>();
        int count = GameData.Instance.scarfDataList.Count;
        scarfList = GameData.Instance.scarfDataList;
        // Works out to count times itemSpacing, since itemCountInContainer rows fill the
        // container; 8 scarves at spacing 100 give an 800-high panel.
        float height = (count - itemCountInContainer) * itemSpacing + containerHeight;
        scrollPanelRt.sizeDelta = new Vector2(scrollPanelRt.sizeDelta.x, height);
        for (int i = 0;i < scarfList.Count;i++)     // create n objects
        {
            GameObject go = ResourceManager.Instance.GetObjectFromPool("View/FightScene/Scarf_Item", true, 5, typeof(ScarfItemManager), false);
            go.GetComponent<ScarfItemManager>().Init(scarfList[i],i);

            go.transform.SetParent(scrollPanelRt, false);
            // Row i sits at itemEdgeSpacing - (i + 2) * itemSpacing; with spacing 100 and edge
            // 250, row 0 is at y 50 and row 1 at -50.
            go.transform.localPosition = new Vector3(0, - (i + 2) * itemSpacing + itemEdgeSpacing, 0);
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            if (GameData.Instance.profileData.CurrScarfId == scarfList[i].id)
            {
                currentScarfId = i;
            }
            itemList.Add(go);
        }
    }

    private void SetContentStatus()
    {
        // Because itemEdgeSpacing is half the container height, the terms cancel and this is
        // round(y / itemSpacing); y 230 at spacing 100 gives row 2.
        currentIndex = Mathf.RoundToInt((scrollPanelRt.anchoredPosition.y + containerHeight / 2 - itemEdgeSpacing) / itemSpacing);
        if (currentIndex >= 0 && currentIndex < itemList.Count)
        {
            // Each frame the panel moves a fraction deltaTime * 5 of the way to y = currentIndex *
            // itemSpacing, which is 200 for row 2; outside the row range there is no snap.
            scrollPanelRt.anchoredPosition = Vector2.Lerp(scrollPanelRt.anchoredPosition,
                new Vector2(scrollPanelRt.anchoredPosition.x,
                    (currentIndex * itemSpacing) + itemEdgeSpacing - containerHeight / 2), Time.deltaTime * 5);
        }

    }

    public void SetStartPosition(int index)
    {
        // Only the next Init uses this value, because Update recomputes currentIndex from the
        // panel position every frame.
        currentIndex = index;
    }

    public void Choose(int id)
    {
        if (id == currentScarfId)//卸下
        {
            itemList[id].transform.GetComponent<ScarfItemManager>().UnEquip();
            GameData.Instance.profileData.CurrScarfId = "0";
            currentScarfId = -1;
        }else
        {
            // The previous row is unequipped first so its label changes back before the new row is
            // marked.
            if (currentScarfId != -1) {
                itemList[currentScarfId].transform.GetComponent<ScarfItemManager>().UnEquip();
            }
            itemList[id].transform.GetComponent<ScarfItemManager>().Equiped();
            GameData.Instance.profileData.CurrScarfId = scarfList[id].id;
            currentScarfId = id;
        }
    }

    #region pointer event handling

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        
    }

    #endregion

}
