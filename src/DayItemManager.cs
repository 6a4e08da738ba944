/*
 * Acts as a pooled arcade stage button. Init stores whether the stage is unlocked and which stage
 * it is, then rebinds the click handler. Pressing an unlocked item sets arcade mode and the stage,
 * posts EnterGame and pushes a FightContext. Pressing a locked item does nothing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using ZendaRa;

public class DayItemManager : PoolObject
{

    private bool isUnlock;
    private int currentArcadeProcess;

    public void Init(bool unlock, int process)
    {
        currentArcadeProcess = process;
        isUnlock = unlock;
        // Removing the old listeners keeps a reused item from calling Press more than once per
        // click.
        this.GetComponent<Button>().onClick.RemoveAllListeners();
        this.GetComponent<Button>().onClick.AddListener(() => { Press(); });
    }

    private void Press()
    {
        if (isUnlock)
        {
            GameData.Instance.gameMode = GameMode.ArcadeMode;
            GameData.Instance.dataUnion.currEnterStage = currentArcadeProcess;
            Singleton<XJEventManager>.Instance.PostNotification(XJEventType.EnterGame, this);
            Singleton<ContextManager>.Instance.Push(new FightContext());
        }
    }

}
