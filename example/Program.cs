// Does the engine's part for one map: hands each name=value argument to the map as a variable,
// takes the host's own settings (players, humans, seed) from them, calls Main() and prints what the
// stand-in engine recorded.
var map = new RMScript();
foreach (var arg in args)
{
    var pair = arg.Split('=', 2);
    map.Variables[pair[0]] = pair.Length > 1 ? pair[1] : "";
}
// The engine counts player 0 (nature) among its players.
map.cNumberPlayers = int.Parse(map.VariableGet("players", "2")) + 1;
foreach (var human in map.VariableGet("humans", "1").Split(',', System.StringSplitOptions.RemoveEmptyEntries))
{
    map.HumanPlayers.Add(int.Parse(human));
}
map.SetSeed(int.Parse(map.VariableGet("seed", "0")));
map.Main();
foreach (var line in RandomMap.Record)
{
    System.Console.WriteLine(line);
}
