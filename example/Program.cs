// The host's part: starts the farm screen with the player's coins (as the Android side hands them)
// and, optionally, a land list JSON file, then reads one command a line and prints the screen.
using System;
using System.IO;
using UnityEngine;

// Exits with 1 when the coin count is missing or is not an integer.
if (args.Length < 1 || !int.TryParse(args[0], out int coins))
{
    Console.WriteLine("usage: dotnet run --project example -- COINS [LANDS.json]");
    return 1;
}
FarmScene scene = new FarmScene();
CoinNumControl.GetIns().getMyCoin = coins;
if (args.Length > 1)
{
    LandListDataControl.GetIns().saveLandListJson(File.ReadAllText(args[1]));
}
// One frame runs Start on every script, so the first screen shows the loaded lands.
Engine.Run(0);
Console.Write(scene.screen());
Console.WriteLine("commands: unlock N, plant N, reward N, speed N (N = land 1 to 9), wait SECONDS");
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    Console.WriteLine("> " + line);
    int n = 0;
    // Anything other than exactly one word and one integer becomes an empty command and is
    // reported as unknown. This means wait takes whole seconds only.
    string command = words.Length == 2 && int.TryParse(words[1], out n) ? words[0] : "";
    bool onLand = n >= 1 && n <= scene.lands.Length;
    switch (command)
    {
        case "unlock":
        case "plant":
        case "reward":
            if (!onLand || !scene.tap(command, n))
            {
                Console.WriteLine("nothing to tap there: land " + n + " shows no " + command + " button");
            }
            break;
        case "speed" when onLand:
            // The speed command sends -2 with the land index counted from 0.
            GameObject.Find("Form_land").GetComponent<LandListEvent>().updateLandList(-2, n - 1);
            Engine.Run(0);
            break;
        case "wait":
            // wait 0 still runs one frame.
            Engine.Run(n);
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            // continue skips printing the screen after an unknown command.
            continue;
    }
    Console.Write(scene.screen());
}
return 0;
