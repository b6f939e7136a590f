// The example: plays TimeMachine in the terminal. Options: --save DIR (default ./save), --server URL
// (default http://127.0.0.1:8765, the server stand-in). Commands on standard input, one a line.
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string save = "save", server = "http://127.0.0.1:8765";
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--save") save = args[i + 1];
            else if (args[i] == "--server") server = args[i + 1];
            else { Console.Error.WriteLine("usage: [--save DIR] [--server URL]"); return 2; }
        }
        if (args.Length % 2 == 1) { Console.Error.WriteLine("usage: [--save DIR] [--server URL]"); return 2; }

        Directory.CreateDirectory(save);
        using var log = new StreamWriter(Path.Combine(save, "log.txt"), true) { AutoFlush = true };
        Debug.Output = log;

        Game.Start(save, server);
        Console.Write(Game.Report());
        string line;
        while (!Game.Ended && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            string note = Game.Run(line);
            if (note != null) Console.WriteLine(note);
            else if (!Game.Ended) Console.Write(Game.Report());
        }
        if (!Game.Ended) Host.Quit();   // end of input: the app closes
        return 0;
    }
}
