/*
 * Drives the sky dungeon scene. Awake builds the controller around this view. Start sets up the
 * battle UI, hooks up the controller's handlers and opens the dungeon panel. Boss arrival goes
 * through a delayed coroutine that passes the monsters back to the controller, and the boss intro
 * then changes the music.
 */
using System.Collections;
using ClientCommon.PacketData;
using UnityEngine;

public class SkyDungeonView : PartyDungeon
{
    private SkyDungeonController _controller;

    public override IViewController Controller
    {
        get { return _controller; }
        // The as cast stores null for any controller that is not a SkyDungeonController.
        protected set { _controller = value as SkyDungeonController; }
    }

    public override void Awake()
    {
        Controller = new SkyDungeonController(this,Configure.REQUEST);
    }

    protected override void Start()
    {
        base.Start();

        _gameUI.RegisterHandlers(_controller);

        _gameUI.ShowRightBottomBattleMenu(true);
        _gameUI.ShowQuestInfo(false);
        _gameUI.ShowAutoPlayerButton(true);
        _gameUI.ShowRightTopMenu(false);
        _gameUI.ShowLeftTopMenu(false);

        _gameUI.OpenDungeonPanel(PlayerLocation.SkyDungeon);
        
        PlayStartBGM();
    }


    public override void PlayStartBGM()
    {
        PlayBGM("BGM_A_StoryDungeon", true);
    }

    /// <summary>
    /// This only runs when started as a coroutine, and it waits two seconds before the controller
    /// shows the boss.
    /// </summary>
    public IEnumerator DungeonBossWaitSec(PDSkyDungeonMonsterInstance[] monsters, bool bAuto)
    {
        yield return new WaitForSeconds(2f);
        _controller.DisplayDungeonBoss(monsters, bAuto);
    }

    public void DungeonBossAppears(Transform boss, PlayerControl player,string DungeonName, string bossName, bool bAuto)
    {
        gameUI.IsMovable = false;

        gameUI.DisplayDungeonBossAppears(boss, cameraControl,DungeonName, bossName, bAuto);

        PlayBGM("BGM_A_BossBattle", true);
    }
}
