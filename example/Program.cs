using System;
using System.Linq;
using UnityEngine;

// Does the engine's part: starts the game's scenes, then reads the player's actions from standard
// input, one a line, runs the frames that they take and prints the scene that is on.
Scenes.Start();
Show();
for (string line; !Engine.HasQuit && (line = Console.ReadLine()) != null; Show())
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length < 2)
    {
        continue;
    }
    switch (words[0])
    {
        case "wait":
        case "hold":
            // Left, Right, Up and Down are the arrow keys.
            Engine.Held.UnionWith(words.Skip(2).Select(k => Enum.Parse<KeyCode>(k == "Space" ? k : k + "Arrow")));
            Engine.Run(float.Parse(words[1]));
            Engine.Held.Clear();
            break;
        case "click" when !Scenes.Click(words[1]):
            Console.WriteLine("There is no button " + words[1] + " here.");
            break;
        case "slide" when !Scenes.Slide(float.Parse(words[1])):
            Console.WriteLine("There is no slider here.");
            break;
    }
}

void Show()
{
    var player = GameObject.Find("Player")?.transform.position;
    Console.WriteLine($"[{Engine.Scene}]" + (player is Vector3 at ? $" Player at ({at.x:0.00}, {at.y:0.00})" : ""));
}
