using System;
using UnityEngine;

/// <summary>
/// Starts the console host on scene 0 and plays one typed command a line until the input ends or
/// the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Begin();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Host.Do(line);
    }
}
