using System.Collections.Generic;
using ClientCommon;
using ClientCommon.CommandBody;
using ClientCommon.PacketData;
using UnityEngine;

// The game UI controller's state and the calls the views make on it.
public partial class GameUIController : MonoBehaviour
{
    GameUI _view;

    // Trade: the slot being offered and the offered slots, by trade slot number.
    int m_nTmpSlotNo;
    int m_nTmpCnt;
    int m_nDealSlotNo;
    List<InventorySlot> m_DealSlot = new List<InventorySlot>();
    Dictionary<int, int> m_DealSlotNoDic = new Dictionary<int, int>();

    /// <summary>Item slots whose item asks to be used when acquired.</summary>
    public List<InventorySlot> MarbleInventorySlotList = new List<InventorySlot>();

    // What a request sent, for its reply, which does not repeat it.
    int m_nSelectedVip;
    List<bool> m_lootList;
    int gmPrefSettingType;
    bool gmPrefSettingValue;
    List<bool> m_acntList;
    int m_nBuffId;
    TeleportSameCommandBody teleportSameCommandBody;
    TeleportOtherCommandBody teleportOtherCommandBody;

    bool m_bMovable = true;

    public bool IsMovable
    {
        get { return m_bMovable; }
        set
        {
            m_bMovable = value;
            _view.ShowMovable(value);
        }
    }

    void Awake()
    {
        _view = FindObjectOfType<GameUI>();
    }

    public void SendGenericCommand(Body body, ClientCommandName name, bool bReliable = false, bool bEncrypt = false)
    {
        InGameController.Inst.SendGenericCommand(body, name, bReliable, bEncrypt);
    }

    public HeroGear MakeHeroGear(PDAccountHeroGear gear)
    {
        return new HeroGear { AccountHeroGearId = gear.accountHeroGearId.ToString(), GearId = gear.gearId };
    }

    /// <summary>Marbles, gold bars and experience tickets ask to be used as soon as they are acquired.</summary>
    public bool IsItemUsePopup(ItemType type)
    {
        return type == ItemType.Marble || type == ItemType.GoldBar || type == ItemType.ExpTicket;
    }

    public void UpdateAccountHero(PDAccountHero accountHero)
    {
        Config.instance.SelectedPlayCharacter.Update(accountHero);
    }

    public void InitializeMinimap()
    {
        _view.InitializeMinimap();
    }

    public void ShowRightBottomBattleMenu(bool bShow) { _view.ShowPanel("Battle menu", bShow); }
    public void ShowQuestInfo(bool bShow) { _view.ShowPanel("Quest info", bShow); }
    public void ShowAutoPlayerButton(bool bShow) { _view.ShowPanel("Auto play button", bShow); }
    public void ShowRightTopMenu(bool bShow) { _view.ShowPanel("Right top menu", bShow); }
    public void ShowLeftTopMenu(bool bShow) { _view.ShowPanel("Left top menu", bShow); }

    public void OpenDungeonPanel(PlayerLocation location)
    {
        _view.ShowPanel(location + " panel", true);
    }

    public void DisplayDungeonBossAppears(Transform boss, CameraControl cameraControl, string dungeonName, string bossName, bool bAuto)
    {
        _view.DisplayDungeonBossAppears(dungeonName, bossName, boss.position);
    }
}
