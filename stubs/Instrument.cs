// A plain stand-in for the instrument, a device that is not here; state is kept in memory.
using System.Net;
using System.Net.Sockets;

Dictionary<string, string> Factory() => new() { ["BTNAME"] = "Instrument", ["AUDIOSOURCE"] = "USB" };
var settings = Factory();
var connections = new HashSet<string>();
var paired = new Dictionary<string, string>();
string[] Ok(object change) => ["OK"];
string[] Answer(string[] word) => word[0] switch
{
    "IDENTIFY" => ["Instrument stand-in"],
    "LIST" => [.. settings.Select(s => $"{s.Key} {s.Value}")],
    "RESTORE" => Ok(settings = Factory()),
    "BTROLE" => ["SINK"],
    "BTADDRESS" => ["00:1B:DC:00:00:01"],
    "SCREENCAPTURE" => ["Qk0eAAAAAAAAABoAAAAMAAAAAQABAAEAGAD///8A"],
    "QUERY" => ["00:11:22:33:44:55 Speaker"],
    "CALL" => Ok(connections.Add(word[^1]) | paired.TryAdd(word[^1].Split(';')[0], $"{Guid.NewGuid():N}")),
    "LISTCONNECTIONS" => [.. connections],
    "DISCONNECT" or "BTRESET" => Ok(connections = []),
    "PAIREDDEVICES" => [.. paired.Keys],
    "CLEARPAIREDDEVICES" => Ok(paired = []),
    "LINKKEY" => [paired.GetValueOrDefault(word[^1], "ERROR")],
    "RSSI" => [connections.Count == 0 ? "-127" : "-40"],
    "SAVEDEFAULTS" or "BTUPDATE" => ["OK"],
    _ when word.Length == 1 => ["ERROR unknown command"],
    _ => Ok(settings[word[0]] = word[1]),
};
var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
while (true)
{
    using var stream = listener.AcceptTcpClient().GetStream();
    var reader = new StreamReader(stream);
    var writer = new StreamWriter(stream) { AutoFlush = true };
    for (string line; (line = reader.ReadLine()) != null;)
    {
        writer.Write(string.Join("\n", [.. Answer(line.Split(' ', 2)), "", ""]));
    }
}
