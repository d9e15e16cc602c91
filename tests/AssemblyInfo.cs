// The engine stand-in, Config and the game-server connection are process-wide, as in the game.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
