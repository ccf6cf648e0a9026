using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Runs the game from typed lines, one frame a line, and prints the active scene and the text on
// screen whenever either changes. Ends at the end of input or when the game quits.
bool quit = false;
Application.quitting += () => quit = true;
Game.Start();
string shown = null;
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    Game.Frame(line);
    string now = SceneManager.GetActiveScene().name + ": " + GameObject.Find("Bob").GetComponent<Text>().text;
    if (now != shown)
    {
        Console.WriteLine(now);
        shown = now;
    }
}
