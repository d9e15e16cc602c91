/*
 * Tells EngineLoop which objects to build when each named scene loads; Program registers these
 * before it loads Intro. Game and SkyDungeon both build GameUI and GameUIController, so a
 * GameUIController can be found after either scene change. The two scenes differ only in the
 * InGame or SkyDungeonView object.
 */
using UnityEngine;

/// <summary>What each scene holds, as the engine's scene files would say.</summary>
public static class Scenes
{
    public static void Register()
    {
        EngineLoop.RegisterScene("Intro", () => new GameObject("Intro").AddComponent<Intro>());
        EngineLoop.RegisterScene("Game", () =>
        {
            new GameObject("GameUI").AddComponent<GameUI>();
            new GameObject("GameUIController").AddComponent<GameUIController>();
            new GameObject("InGame").AddComponent<InGame>();
        });
        EngineLoop.RegisterScene("SkyDungeon", () =>
        {
            new GameObject("GameUI").AddComponent<GameUI>();
            new GameObject("GameUIController").AddComponent<GameUIController>();
            new GameObject("SkyDungeonView").AddComponent<SkyDungeonView>();
        });
    }
}
