// The host program: it plays the part of the Unity player, which can't run here. It loads
// "Splash", then reads the player's commands from stdin, one a line, until the end of input or quit.
using System;
using Karting.Example;
using UnityEngine;

KartingHost.Start("Splash");
string line;
while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        KartingHost.Execute(line.Trim());
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("cannot read : " + line);
    }
}
