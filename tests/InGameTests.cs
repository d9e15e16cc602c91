using System.Linq;
using ClientCommon;
using ClientCommon.CommandBody;
using UnityEngine;
using Xunit;

public class InGameTests
{
    [Fact]
    public void EnteringTheTownFillsThePlaceAndBuildsWhatIsInRange()
    {
        using (GameScene game = new GameScene())
        {
            Assert.Contains((short)ClientCommandName.HeroLogin, game.Server.CommandCodes());
            Assert.Equal(new[] { 7, 8, 9 }, game.Controller.heroDataManager.Keys.OrderBy(a => a));
            Assert.Equal(new[] { 7, 8 }, game.Controller.heroManager.Keys.OrderBy(a => a));
            Assert.Equal(new[] { 501L }, game.Controller.monsterManager.Keys);
            Assert.Equal(PlayerLocation.Town, game.Player.InDungeonInfo.Location);
            Assert.Contains("[BGM] BGM_A_Town", game.Output.ToString());
        }
    }
}
