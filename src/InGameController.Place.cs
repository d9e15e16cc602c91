using System.Linq;
using ClientCommon.PacketData;
using UnityEngine;

// The in-game controller's height map and the scene objects it keeps.
public partial class InGameController
{
    /// <summary>Reads the current continent's height map from the game data; MaxHeight is its highest point.</summary>
    void InitializeHeightInfo()
    {
        Continent continent = Config.instance.ContinentList.Find(a => a.ContinentId == Config.instance.SelectedPlayCharacter.ContinentId);
        _heightInfo = continent.Heights;
        m_nHeightMapWidth = continent.HeightMapWidth;
        m_nHeightMapHeight = continent.HeightMapHeight;
        m_nHeightMapZeroX = continent.HeightMapZeroX;
        m_nHeightMapZeroY = continent.HeightMapZeroY;
        m_nHeightMapZeroZ = continent.HeightMapZeroZ;
        MaxHeight = _heightInfo.Max();
    }

    /// <summary>The local player's object, or null while it is not built.</summary>
    public CPlayerObject FindPlayer()
    {
        CPlayerObject player;
        return HeroManager.TryGetValue(PlayerId, out player) ? player : null;
    }

    public void RemoveMonsterInScene(long instanceId)
    {
        CMonsterObject monster;
        if (!MonsterManager.TryGetValue(instanceId, out monster)) return;
        UnityEngine.Object.Destroy(monster.gameObject);
        MonsterManager.Remove(instanceId);
    }

    /// <summary>Enters a place: its heroes and monsters become the data the scene is built from, and the player's object is built.</summary>
    public void EnterPlace(PlayerLocation location, int continentId, PDHero[] heroes, PDMonsterInstance[] monsters)
    {
        _location = location;
        Config.instance.SelectedPlayCharacter.InDungeonInfo.Location = location;
        Config.instance.SelectedPlayCharacter.ContinentId = continentId;

        HeroDataManager.Clear();
        MonsterDataManager.Clear();
        foreach (PDHero hero in heroes) AddHero(hero);
        AddMonsters(monsters);

        AccountHero player = HeroDataManager[PlayerId];
        _view.CreateHero(player);
        // Queues the heroes and monsters in range of the player.
        SendPlayerMovement(PlayerId, player.Position, player.RotationY, false);
    }

    /// <summary>Puts a hero at a new place; for the player the heroes and monsters in range are queued again.</summary>
    public void HandleTeleportSameEvent(int accountHeroId, PDVector3 position, float rotationY)
    {
        Vector3 target = new Vector3(position.x, position.y, position.z);
        CPlayerObject hero;
        if (HeroManager.TryGetValue(accountHeroId, out hero)) hero.transform.position = target;

        if (accountHeroId == PlayerId)
        {
            SendPlayerMovement(accountHeroId, target, rotationY, false);
        }
        else
        {
            AccountHero data;
            if (!HeroDataManager.TryGetValue(accountHeroId, out data)) return;
            data.UpdatePosition(target);
            data.RotationY = rotationY;
        }
    }

    public void AddHero(PDHero hero)
    {
        HeroDataManager[hero.accountHeroId] = new AccountHero(hero);
    }

    public void RemoveHero(int accountHeroId)
    {
        HeroDataManager.Remove(accountHeroId);
        CreateHeroList.Remove(accountHeroId);
        CPlayerObject hero;
        if (HeroManager.TryGetValue(accountHeroId, out hero))
        {
            hero.RemoveObject();
            HeroManager.Remove(accountHeroId);
        }
    }

    public void AddMonsters(PDMonsterInstance[] monsters)
    {
        foreach (PDMonsterInstance monster in monsters) MonsterDataManager[monster.instanceId] = new Mob(monster);
    }

    public void RemoveMonsters(long[] instanceIds)
    {
        foreach (long instanceId in instanceIds)
        {
            MonsterDataManager.Remove(instanceId);
            CreateMonsterList.Remove(instanceId);
            RemoveMonsterInScene(instanceId);
        }
    }
}
