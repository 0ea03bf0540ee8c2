using System;
using UnityEngine;

// The start: Unity is not here, so this host loads the first scene and turns typed lines into
// the user's actions (see Commands). Progress is kept in PlayerPrefs between runs.
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        Application.LoadLevel("Cover");
        UnityHost.Step();
        Console.WriteLine("Commands: click NAME | key CODE | wait SECONDS | enter TRIGGER OTHER | exit TRIGGER OTHER | show | quit");
        string line;
        while (!UnityHost.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "quit")
                break;
            Commands.Execute(line, Console.Out);
        }
    }
}
