using UnityEngine;

/// <summary>
/// The game scene's view. Its Awake makes the in-game controller and registers the game UI's handlers
/// on it; its start enters the town; each frame it builds the heroes and monsters the controller
/// queued in CreateHeroList and CreateMonsterList.
/// </summary>
public class InGame : View
{
    // Cull distances by detail level.
    static readonly float[] s_cullDistances = { 10f, 20f, 30f };

    protected GameUIController _gameUI;

    public CameraControl cameraControl
    {
        get { return GetComponent<CameraControl>() ?? gameObject.AddComponent<CameraControl>(); }
    }

    public GameUIController gameUI
    {
        get
        {
            if (_gameUI == null) _gameUI = FindObjectOfType<GameUIController>();
            return _gameUI;
        }
    }

    public override void Awake()
    {
        InGameController controller = new InGameController(this);
        Controller = controller;
        gameUI.RegisterHandlers(controller);
    }

    protected override void Start()
    {
        base.Start();
        gameUI.SendEnterTown();
        PlayStartBGM();
    }

    protected override void Update()
    {
        base.Update();

        InGameController controller = InGameController.Inst;
        if (controller == null) return;

        foreach (int accountHeroId in controller.CreateHeroList)
        {
            AccountHero hero;
            if (controller.heroDataManager.TryGetValue(accountHeroId, out hero)) CreateHero(hero);
        }
        controller.CreateHeroList.Clear();

        foreach (long instanceId in controller.CreateMonsterList)
        {
            Mob mob;
            if (controller.monsterDataManager.TryGetValue(instanceId, out mob) && !controller.monsterManager.ContainsKey(instanceId)) CreateMonster(mob);
        }
        controller.CreateMonsterList.Clear();
    }

    /// <summary>Builds a hero's object and adds it to the controller's heroes in the scene.</summary>
    public CPlayerObject CreateHero(AccountHero hero)
    {
        GameObject go = new GameObject("Hero " + hero.Name);
        go.transform.position = hero.Position;
        go.AddComponent<PlayerControl>();
        CPlayerObject player = go.AddComponent<CPlayerObject>();
        player.AccountHeroData = hero;
        InGameController.Inst.heroManager[hero.AccountHeroId] = player;
        return player;
    }

    /// <summary>Builds a monster's object and adds it to the controller's monsters in the scene.</summary>
    public CMonsterObject CreateMonster(Mob mob)
    {
        GameObject go = new GameObject("Monster " + mob.InstanceId);
        go.transform.position = mob.Position;
        CMonsterObject monster = go.AddComponent<CMonsterObject>();
        monster.MobData = mob;
        InGameController.Inst.monsterManager[mob.InstanceId] = monster;
        return monster;
    }

    public float GetCullDistance(int level)
    {
        return s_cullDistances[level];
    }

    public virtual void PlayStartBGM()
    {
        PlayBGM("BGM_A_Town", true);
    }

    public void PlayBGM(string name, bool bLoop)
    {
        Debug.Log("[BGM] " + name + (bLoop ? " (loop)" : ""));
    }
}
