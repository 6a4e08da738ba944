/*
 * Runs a vertical helmet picker that snaps the nearest item into place every frame. Start calls
 * Init, which sets spacing from the container height and, only on the first run, takes a pooled
 * item for each helmet with an upgrade price above zero. Update keeps easing the panel toward the
 * nearest whole item. Choose toggles which listed helmet is equipped and writes its id to the
 * profile.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HelDetail : MonoBehaviour,IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public static HelDetail instance;
    //装备列表
    private List<GameObject> itemList;
    //滚动面板
    private RectTransform scrollPanelRt;
    //mask高度
    private float containerHeight;
    //首尾适配
    private float itemEdgeSpacing;
    //物体之间的距离
    private float itemSpacing;
    //显示的物体数量
    public int itemCountInContainer;
    //只执行一次
    private bool initOnce;
    //当前滚动的表下标
    private int currentIndex;
    //当前装备的头盔
    private int currentHelId;
    //头盔表
    private List<HelmetData> helList;

    /// <summary>
    /// Holds a position in the filtered helList and itemList, not a helmet id; -1 means nothing is
    /// equipped.
    /// </summary>
    public int CurrentHelId
    {
        get { return currentHelId; }
        set { currentHelId = value; }
    }

    void OnEnable()
    {
        instance = this;
    }
    void OnDisable()
    {
        instance = null;
    }

	// Use this for initialization
	void Start () 
    {
        Init();
	}
	
	// Update is called once per frame
	void Update ()
    {
        SetContentStatus();
	}

    public void Init()
    {
        scrollPanelRt = this.transform.Find("Mask/Panel").GetComponent<RectTransform>();
        // Spacing comes from the container height. A height of 300 with itemCountInContainer 3
        // gives itemSpacing 100 and itemEdgeSpacing 150. Init then places the panel at
        // currentIndex times the spacing.
        containerHeight = this.transform.GetComponent<RectTransform>().sizeDelta.y;
        itemEdgeSpacing = containerHeight / 2.0f;
        itemSpacing = containerHeight / itemCountInContainer;

        //只加载一次
        if (!initOnce)
        {
            LoadObjects();
            initOnce = true;
        }

        scrollPanelRt.anchoredPosition = new Vector2(scrollPanelRt.anchoredPosition.x, currentIndex * itemSpacing);
    }
	//装备物体列表
    private void LoadObjects()
    {
        currentHelId = -1;
        itemList = new List<GameObject>();
        int num = GameData.Instance.helmetDataList.Count;
        helList = GameData.Instance.helmetDataList;
        List<HelmetData> newList = new List<HelmetData>();
        for (int i = 0; i < num; i++)
        {
            // Helmets without a positive upgradeCoinCost are left out, and all later indexes refer
            // to this shorter list.
            if (helList[i].upgradeCoinCost > 0)
                newList.Add(helList[i]);
        }
        helList = newList;
        //显示改为3个
        float scrollPanelHeight = (newList.Count-itemCountInContainer) * itemSpacing + containerHeight;
        scrollPanelRt.sizeDelta = new Vector2(scrollPanelRt.sizeDelta.x, scrollPanelHeight);

        for (int i = 0; i < newList.Count; i++)
        {
            //头盔从缓存池中加载
            GameObject obj = ResourceManager.Instance.GetObjectFromPool("View/FightScene/Hel_Item", true,5,typeof(HelItemManager));
            //显示
            obj.GetComponent<HelItemManager>().Init(newList[i],i);
            obj.transform.SetParent(scrollPanelRt, false);
            // Item i sits at y = -(i + 2) * spacing + edge, so with the sizes above item 0 is at
            // -50 and item 1 at -150.
            obj.transform.localPosition = new Vector3(0, -(i + 2) * itemSpacing + itemEdgeSpacing, 0);
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            //存储当前装备id
            if (GameData.Instance.profileData.CurrHelmetId == newList[i].id)
            {
                currentHelId = i;
            }
            itemList.Add(obj);
        }
    }

    /// <summary>
    /// 不停判断把当前headItem滚到mask容器正中间
    /// </summary>
    private void SetContentStatus()
    {
        // Because itemEdgeSpacing is half the container height, this is the panel's y divided by
        // the spacing and rounded. For example, y 130 with spacing 100 gives index 1, and the
        // panel then eases toward 100 at a rate of deltaTime * 5. An index outside the list leaves
        // the panel where it is.
        currentIndex = Mathf.RoundToInt((scrollPanelRt.anchoredPosition.y + containerHeight / 2f - itemEdgeSpacing) / itemSpacing);

        if (currentIndex >= 0 && currentIndex < itemList.Count)
        {
            scrollPanelRt.anchoredPosition = Vector2.Lerp(scrollPanelRt.anchoredPosition, new Vector2(scrollPanelRt.anchoredPosition.x, currentIndex * itemSpacing + itemEdgeSpacing - containerHeight / 2f), Time.deltaTime * 5f);
        }
    }
    /// <summary>
    /// 外部置顶
    /// </summary>
    public void SetStartPosition(int index)
    {
        // Update recomputes currentIndex from the panel position every frame, so this value only
        // takes effect if Init runs before that.
        currentIndex = index;
    }

    /// <summary>
    ///选择  
    /// </summary>
    public void Choose(int id)
    {
        //再次选择，关闭复选框和关闭提示并替换装备
        if (id == currentHelId)
        {
            // Choosing the equipped index again unequips it, stores 0 as CurrHelmetId and leaves
            // nothing selected.
            itemList[id].transform.GetComponent<HelItemManager>().UnEquip();
            GameData.Instance.profileData.CurrHelmetId = "0";
            currentHelId = -1;
        }
        else
        {
            // Otherwise the previous item is unequipped first, so at most one item shows as
            // equipped.
            if (currentHelId != -1)
            {
                itemList[currentHelId].transform.GetComponent<HelItemManager>().UnEquip();
            }
            itemList[id].transform.GetComponent<HelItemManager>().Equiped();
            GameData.Instance.profileData.CurrHelmetId = helList[id].id;
            currentHelId = id;
        }
    }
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
