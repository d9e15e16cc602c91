using System.Linq;
using ClientCommon.PacketData;

/// <summary>The in-game controller of a sky dungeon, whose boss appears after the dungeon starts.</summary>
public class SkyDungeonController : InGameController
{
    public SkyDungeonController(View controlledView, byte subOperationCode)
        : base(controlledView, subOperationCode)
    {
    }

    /// <summary>Builds the boss among the dungeon's monsters and lets the view show it with the dungeon's and the boss's names.</summary>
    public void DisplayDungeonBoss(PDSkyDungeonMonsterInstance[] monsters, bool bAuto)
    {
        Mob mob = new Mob(monsters.First(a => a.isBoss));
        SkyDungeonView view = (SkyDungeonView)ControlledView;
        CMonsterObject bossObject = view.CreateMonster(mob);

        string dungeonName = Config.instance.SkyDungeonList.Find(a => a.SkyDungeonId == Config.instance.SelectedPlayCharacter.InDungeonInfo.DungeonId).Name;
        string bossName = Config.instance.MonsterList.Find(a => a.MonsterId == mob.MonsterId).Name;
        view.DungeonBossAppears(bossObject.transform, FindPlayer().playerControl, dungeonName, bossName, bAuto);
    }
}
