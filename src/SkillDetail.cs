/*
 * Lets the player pick up to three skills. A snapping scroll list holds one pooled item per skill
 * whose attackCategory is ReleaseSkill, and a row of slots at positionList holds the chosen ones.
 * Clicking a list item appends it to a free slot, and clicking a slot item removes it. After every
 * change, RefreshCandidateItemList lays out the slots and writes their ids, in slot order, to the
 * profile's UsingSkillIdList. Init runs on each enable and rebuilds the slots from that saved
 * list, while the scroll list is built only once.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using ZendaRa;
using ZendaRa.StrategyGameKit;


public class SkillDetail : MonoBehaviour,IBeginDragHandler,IEndDragHandler,IDragHandler
{
    public static SkillDetail instance = null;
    List<GameObject> itemList = null;
    RectTransform scrollPanelRt;
    float containerHeight;
    float itemEdgeSpacing;
    float itemSpacing;       // the vertical size of one item
    public int itemCountInContainer;        // the number displayed in one container
    bool initOnce = false;
    int currentIndex = 0;

    List<AttackData> skillDataList;

    public List<Transform> positionList;

    /// <summary>
    /// Kept in the same order as SkillItemList and the profile list, so one index addresses all
    /// three.
    /// </summary>
    List<string> chosenSkillIdList;   //当前已经选择的技能id
    List<SkillItemManager> SkillItemList;  //当前已经选择的技能
    void OnEnable ()
    {        
        instance = this;
        Init();
    }   

    void OnDisable()
    {      
        instance = null;
    }

    void Update()
    {
        SetContentStatus();
    }

    public void Init()
    {

        chosenSkillIdList = new List<string>();
        // The slot items of the last enable go back to the pool before the slots are rebuilt.
        if (SkillItemList != null)
        {
            for (int i = 0; i < SkillItemList.Count; i++)
                ResourceManager.Instance.ReturnObjectToPool(SkillItemList[i].gameObject);
        }
        SkillItemList = new List<SkillItemManager>(3);
        scrollPanelRt = transform.Find("Mask/Panel").GetComponent<RectTransform>();
        containerHeight = this.gameObject.GetComponent<RectTransform>().sizeDelta.y;
        itemEdgeSpacing = containerHeight / 2;
        // Example: a 600-high container with 3 per container gives itemSpacing 200 and
        // itemEdgeSpacing 300.
        itemSpacing = containerHeight / itemCountInContainer;
        if (!initOnce)
        {
            LoadObjects();
            initOnce = true;

        }
        CreateCandidateItemList();
        RefreshCandidateItemList();
        // This copy runs after RefreshCandidateItemList has just rewritten the profile list from
        // the slots, so both lists hold the same ids in the same order.
        if(GameData.Instance.profileData.UsingSkillIdList.Count > 0) {
            for (int i = 0; i < GameData.Instance.profileData.UsingSkillIdList.Count; i++) {
                chosenSkillIdList.Add(GameData.Instance.profileData.UsingSkillIdList[i]);
            }
        }
        
        // currentIndex carries over from the last enable, so the list reopens at the row it last
        // snapped to.
        scrollPanelRt.anchoredPosition = new Vector2(scrollPanelRt.anchoredPosition.x, currentIndex * itemSpacing);
    }

    void LoadObjects()
    {
        itemList = new List<GameObject>();
        skillDataList = GameData.Instance.attackDataList;
        List<AttackData> tempList = new List<AttackData>();

        for(int i = 0;i < skillDataList.Count;i++)
        {
            if(skillDataList[i].attackCategory == AttackCategory.ReleaseSkill)
            {
                tempList.Add(skillDataList[i]);
            }
        }
        int count = tempList.Count;
        // Same sizing as the scarf list. With fewer than itemCountInContainer skills the panel
        // becomes shorter than the container.
        float height = (count - itemCountInContainer) * itemSpacing + containerHeight;
        scrollPanelRt.sizeDelta = new Vector2(scrollPanelRt.sizeDelta.x, height);
        for (int i = 0; i < count; i++)     // create n objects
        {
            GameObject go = ResourceManager.Instance.GetObjectFromPool("View/FightScene/ChoseSkillItem", true, 5, typeof(ChoseSkillItemManager), false);
            go.GetComponent<ChoseSkillItemManager>().Init(tempList[i],OnListItemButtonClick);

            go.transform.SetParent(scrollPanelRt, false);
            // Same layout as the scarf list: row i sits at itemEdgeSpacing - (i + 2) *
            // itemSpacing.
            go.transform.localPosition = new Vector3(0, - (i + 2) * itemSpacing + itemEdgeSpacing, 0);
            go.transform.localScale = Vector3.one;
            go.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            itemList.Add(go);
        }
    }

    void CreateCandidateItemList()
    {
        List<string> tempList = GameData.Instance.profileData.UsingSkillIdList;
        for(int i = 0;i < tempList.Count;i++)
        {
            // Creates one slot item per saved id, in saved order.
            GameObject go = ResourceManager.Instance.GetObjectFromPool("View/FightScene/Skill_Item", true, 3, typeof(SkillItemManager), false);
            SkillItemManager sim = go.transform.GetComponent<SkillItemManager>();
            sim.Init(tempList[i], OnItemButtonClick);
            SkillItemList.Add(sim);
        }
    }

    void RefreshCandidateItemList()
    {
        List<string> tempIdList = new List<string>();
        for(int i = 0;i < SkillItemList.Count;i++)
        {
            // positionList needs an entry for each slot item; slot i is parented to
            // positionList[i] and moved onto its world position.
            SkillItemList[i].transform.SetParent(positionList[i]);
            SkillItemList[i].transform.localScale = Vector3.one;
            SkillItemList[i].transform.position = positionList[i].transform.position;
            tempIdList.Add(SkillItemList[i].GetComponent<SkillItemManager>().Id);
        }
        if (tempIdList.Count >= 0)
        {
            // The profile list is replaced by a new list built from the slots, so slot order
            // becomes the saved order.
            GameData.Instance.profileData.UsingSkillIdList = tempIdList;
        }
    }

    void OnItemButtonClick(SkillItemManager sim)
    {
        List<string> skillIdList = GameData.Instance.profileData.UsingSkillIdList;
        for(int i = 0;i < skillIdList.Count;i++)
        {
            // The clicked item's id is looked up in the profile list, and its index i is then used
            // to return the pooled object and to remove entries from chosenSkillIdList and
            // SkillItemList.
            if(skillIdList[i] == sim.Id)
            {
                ResourceManager.Instance.ReturnObjectToPool(SkillItemList[i].gameObject);
                chosenSkillIdList.RemoveAt(i);
                SkillItemList.RemoveAt(i);
                break;
            }
        }
        // The refresh shifts the remaining slots left: removing b from [a, b, c] leaves a in slot
        // 0 and c in slot 1.
        RefreshCandidateItemList();
    }

    void OnListItemButtonClick(ChoseSkillItemManager csim)
    {
        // The click is ignored when three slots are full or the skill is already in a slot.
        if (SkillItemList.Count >= 3 || chosenSkillIdList.Contains(csim.id))
            return;

        chosenSkillIdList.Add(csim.id);
        GameObject go = ResourceManager.Instance.GetObjectFromPool("View/FightScene/Skill_Item", true, 5, typeof(SkillItemManager), false);
        SkillItemManager sim = go.GetComponent<SkillItemManager>();
        sim.Init(csim.id,OnItemButtonClick);
        SkillItemList.Add(sim);
        RefreshCandidateItemList();
    }



    private void SetContentStatus()
    {
        // Same snap as the scarf list: this reduces to round(y / itemSpacing), and the panel eases
        // toward that row by deltaTime * 5 each frame.
        currentIndex = Mathf.RoundToInt((scrollPanelRt.anchoredPosition.y + containerHeight / 2 - itemEdgeSpacing) / itemSpacing);
        if (currentIndex >= 0 && currentIndex < itemList.Count)
        {
            scrollPanelRt.anchoredPosition = Vector2.Lerp(scrollPanelRt.anchoredPosition,
                new Vector2(scrollPanelRt.anchoredPosition.x,
                    (currentIndex * itemSpacing) + itemEdgeSpacing - containerHeight / 2), Time.deltaTime * 5);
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
