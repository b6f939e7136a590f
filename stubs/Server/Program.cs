// Stand-in for the game's servers (talk data, other-games list, user save API), written from the scripts' calls.
// dotnet run --project stubs/Server -- [--port 8765] [--talk DIR]   listens on http://127.0.0.1:PORT/ until Ctrl+C (or kill).
public static class Program
{
    public static void Main(string[] args)
    {
        int port = 8765;
        string talk = Path.Combine(AppContext.BaseDirectory, "talk");
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--port") port = int.Parse(args[++i]);
            else if (args[i] == "--talk") talk = args[++i];
        }
        var server = new StandInServer(port, talk);
        server.Start();
        Console.WriteLine("Stand-in server at " + server.Address + " (talk files: " + Path.GetFullPath(talk) + ")");
        var stop = new ManualResetEventSlim();
        Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
        stop.Wait();
        server.Stop();
    }
}
