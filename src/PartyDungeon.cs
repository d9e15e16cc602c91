/// <summary>The view of a dungeon played as a party. Its place comes with the dungeon's start, so there is no town to enter.</summary>
public class PartyDungeon : InGame
{
    protected override void Start()
    {
    }
}
