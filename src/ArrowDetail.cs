/*
 * A vertical scrolling list of attack-skill entries lets the player fill a row of equipped slots,
 * which are saved as an id list in the profile. Init builds the list entries once, then rebuilds
 * the slot items from the saved ids on each call. Clicking a list entry adds a slot item, and
 * clicking a slot item removes it; after either change, RefreshCandidateItemList lays the slots
 * out and writes their ids back to the profile. chosenArrowId and ArrowItemList are appended to
 * and removed from at the same indices. Every frame, Update eases the panel toward the entry
 * nearest its current scroll offset.
 */
using System;
using System.Collections.Generic;
using ZendaRa;
using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;
using UnityEngine.EventSystems;

public class ArrowDetail : MonoBehaviour,IBeginDragHandler, IEndDragHandler, IDragHandler
{
    /// <summary>
    /// List entries are created once in LoadObjects. Their count also bounds the index that
    /// SetContentStatus will snap to.
    /// </summary>
    private List<GameObject> itemList;
    private RectTransform scrollPanelRt;
    private float containerHeight;


    /// <summary>
    /// Half the container height. It centres entry positions and cancels out of the snap formula.
    /// </summary>
    private float itemEdgeSpacing;
    /// <summary>
    /// The container height divided by itemCountInContainer, so 500 / 5 gives 100 units per entry.
    /// </summary>
    private float itemSpacing;
    public int itemCountInContainer;
    private bool initOnce=false;
    /// <summary>
    /// Recomputed every frame from the scroll offset. A later Init call uses it to restore the
    /// scroll position.
    /// </summary>
    private int currentIndex;
    private List<AttackData> skillDataList;
    /// <summary>
    /// Slot anchors indexed by slot number. There must be at least as many anchors as slot items,
    /// or RefreshCandidateItemList indexes past the end.
    /// </summary>
    public List<Transform> positionList;

    private List<System.String> chosenArrowId;
    private List<ArrowItemManager> ArrowItemList;



    void Start()
    {
        Init();
    }
    void Update()
    {
        SetContentStatus();
    }

    /// <summary>
    /// Runs from Start and may be called again. The skill list is built only once, but the equipped
    /// slots are rebuilt from the saved id list on every call, after the old slot items go back to
    /// the pool.
    /// </summary>
    public void Init()
    {
        chosenArrowId = new List<string>();
        // Old slot items go back to the pool before the list is replaced, so calling Init again
        // does not leave stale items in the slots.
        if (ArrowItemList != null)
        {
            for (int i = 0; i < ArrowItemList.Count; i++)
                ResourceManager.Instance.ReturnObjectToPool(ArrowItemList[i].gameObject);
        }
        ArrowItemList = new  List<ArrowItemManager>(3);
        scrollPanelRt = transform.Find("Mask/Panel").GetComponent<RectTransform>();
        containerHeight = transform.GetComponent<RectTransform>().sizeDelta.y;
        
        itemEdgeSpacing = containerHeight / 2;
        itemSpacing = containerHeight / itemCountInContainer;
        // Entries are parented under the panel and kept. Building them on every Init would stack
        // duplicates.
        if (!initOnce)
        {
            LoadObjects();
            initOnce = true;
        }
        CreateCandidateItemList();
        RefreshCandidateItemList();
        // Puts the panel back at the last snapped entry, at y = index * spacing.
        scrollPanelRt.anchoredPosition = new Vector2(scrollPanelRt.anchoredPosition.x, currentIndex * itemSpacing);
    }

    private void LoadObjects()
    {
        itemList = new List<GameObject>();
        skillDataList = GameData.Instance.attackDataList;
        List<AttackData> tempList = new List<AttackData>();
        for (int i=0;i<skillDataList.Count;i++)
        {
            // Only entries in the AttackSkill category are listed.
            if(skillDataList[i].attackCategory==AttackCategory.AttackSkill)
            {
                tempList.Add(skillDataList[i]);
            }
        }
        int itemCount = tempList.Count;
        // The panel is itemCountInContainer items shorter than the list plus one container height.
        // With 10 items, spacing 100 and height 500, it is 5 * 100 + 500 = 1000.
        float panelYSiz = (itemCount - itemCountInContainer) * itemSpacing + containerHeight;
        scrollPanelRt.sizeDelta = new Vector2(scrollPanelRt.sizeDelta.x, panelYSiz);
        for (int i = 0; i < itemCount; i++)
        {
            GameObject obj = ResourceManager.Instance.GetObjectFromPool("View/FightScene/ChoseArrowItem", true, 5, typeof(ChoseArrowItemManager));
            obj.GetComponent<ChoseArrowItemManager>().Init(tempList[i], OnListItemButtonClick);
            obj.transform.SetParent(scrollPanelRt, false);
            // Entries step down by itemSpacing from an offset. With spacing 100 and height 500,
            // the edge offset is 250, so entry 0 sits at y = -200 + 250 = 50 and entry 1 at -50.
            obj.transform.localPosition = new Vector3(0, -(i + 2) * itemSpacing + itemEdgeSpacing, 0);
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            itemList.Add(obj);
        }
    }

    private void CreateCandidateItemList()
    {
        // Every saved id gets a slot item. This path checks neither the three-slot cap nor
        // duplicates.
        List<String> saveIdList = GameData.Instance.profileData.UsingArrowIdList;

        for (int i=0;i<saveIdList.Count;i++)
        {
           
            GameObject obj = ResourceManager.Instance.GetObjectFromPool("View/FightScene/Arrow_Item", true, 3, typeof(ArrowItemManager));
            ArrowItemManager sim = obj.transform.GetComponent<ArrowItemManager>();
            sim.Init(saveIdList[i], OnItemButtonClick);
            ArrowItemList.Add(sim);
            chosenArrowId.Add(saveIdList[i]);
        }
    }

    private void RefreshCandidateItemList()
    {
        List<System.String> tempIdList = new List<string>();
 
        // Slot item i goes to anchor i. After a removal, the later items shift down one slot to
        // close the gap.
        for (int i=0;i<ArrowItemList.Count;i++)
        {
            ArrowItemList[i].transform.SetParent(positionList[i]);
            ArrowItemList[i].transform.localScale = Vector3.one;
            ArrowItemList[i].transform.position = positionList[i].transform.position;
            // The label shows the raw id.
            ArrowItemList[i].transform.Find("Text").GetComponent<Text>().text = ArrowItemList[i].GetComponent<ArrowItemManager>().Id;
            tempIdList.Add(ArrowItemList[i].GetComponent<ArrowItemManager>().Id);
        }
        if(tempIdList.Count>=0)
        {
            // The profile list is replaced with ids in slot order. Indices in the saved list
            // therefore match ArrowItemList, which OnItemButtonClick relies on.
            GameData.Instance.profileData.UsingArrowIdList = tempIdList;
        }

    }


    private void OnItemButtonClick(ArrowItemManager sim)
    {
        List<System.String> saveIdList = GameData.Instance.profileData.UsingArrowIdList;
        for(int i=0;i<saveIdList.Count;i++)
        {
            // Only the first matching id is removed. Its index is shared by the saved list,
            // chosenArrowId and ArrowItemList.
            if(saveIdList[i]==sim.Id)
            {
                ResourceManager.Instance.ReturnObjectToPool(ArrowItemList[i].gameObject);
                chosenArrowId.RemoveAt(i);
                ArrowItemList.RemoveAt(i);
                break;
            }
           
        }
        RefreshCandidateItemList();
    }

    private void OnListItemButtonClick(ChoseArrowItemManager csim)
    {
        // Clicks are ignored once three slots are filled or when the id is already equipped.
        if(ArrowItemList.Count>=3||chosenArrowId.Contains(csim.id))
        {
            return;
        }
        chosenArrowId.Add(csim.id);
        GameObject obj = ResourceManager.Instance.GetObjectFromPool("View/FightScene/Arrow_Item", true, 5, typeof(ArrowItemManager));
        ArrowItemManager sim = obj.GetComponent<ArrowItemManager>();
        sim.Init(csim.id,OnItemButtonClick);
        ArrowItemList.Add(sim);
        RefreshCandidateItemList();
    }

    private void SetContentStatus()
    {

        // Because itemEdgeSpacing equals half the height, this reduces to round(y / itemSpacing).
        // For example, y = 230 with spacing 100 gives index 2, and the panel eases toward 200 by
        // deltaTime * 5 each frame. An index outside the list leaves the panel where it is.
        currentIndex = Mathf.RoundToInt(((scrollPanelRt.anchoredPosition.y) + containerHeight / 2 - itemEdgeSpacing) / itemSpacing);
        if (currentIndex >= 0 && currentIndex < itemList.Count)
        {
            scrollPanelRt.anchoredPosition = Vector2.Lerp(scrollPanelRt.anchoredPosition, new Vector2(scrollPanelRt.anchoredPosition.x, currentIndex * itemSpacing + itemEdgeSpacing - containerHeight / 2), Time.deltaTime * 5);

        }
    }
    /// <summary>
    /// The drag handlers do nothing. Snapping runs from Update whether or not a drag is in
    /// progress.
    /// </summary>
    public void OnBeginDrag(PointerEventData eventData)
    {
    }
    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }
}
