using ClientCommon.PacketData;
using UnityEngine;

public delegate void UpdateMonsterCountEvent();
public delegate void PlayerKillUser();

public static class Configure
{
    /// <summary>The sub-operation code of the in-game controllers' requests.</summary>
    public const byte REQUEST = 1;
}

/// <summary>A hero in the current place, as the server reported it.</summary>
public class AccountHero
{
    public int AccountHeroId { get; private set; }
    public string Name { get; private set; }
    public Vector3 Position { get; set; }
    public float RotationY { get; set; }

    public AccountHero(PDHero hero)
    {
        AccountHeroId = hero.accountHeroId;
        Name = hero.name;
        Position = new Vector3(hero.position.x, hero.position.y, hero.position.z);
        RotationY = hero.rotationY;
    }

    public void UpdatePosition(Vector3 position)
    {
        Position = position;
    }
}

/// <summary>A monster in the current place, as the server reported it.</summary>
public class Mob
{
    public long InstanceId { get; private set; }
    public int MonsterId { get; private set; }
    public Vector3 Position { get; set; }

    public Mob(PDMonsterInstance monster)
    {
        InstanceId = monster.instanceId;
        MonsterId = monster.monsterId;
        Position = new Vector3(monster.position.x, monster.position.y, monster.position.z);
    }
}

public class PlayerControl : MonoBehaviour
{
    public bool m_bAutoAttack;
    public bool m_bAutoSkill;
}

public class CameraControl : MonoBehaviour
{
}

/// <summary>A hero's object in the scene.</summary>
public class CPlayerObject : MonoBehaviour
{
    public AccountHero AccountHeroData { get; set; }
    public PlayerControl playerControl { get { return GetComponent<PlayerControl>(); } }

    public void RemoveObject()
    {
        Destroy(gameObject);
    }
}

/// <summary>A monster's object in the scene.</summary>
public class CMonsterObject : MonoBehaviour
{
    public Mob MobData { get; set; }
}

/// <summary>A dropped item's object in the scene.</summary>
public class ItemObject : MonoBehaviour
{
}
