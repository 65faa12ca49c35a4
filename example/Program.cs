/*
 * Drives a scene from text commands, one a line, after printing the collider layout and the usage.
 * mouse, press and release only set the static pointer and button 0, which the scene's behaviours
 * read when frames next runs. frames N, and a touch naming a known object, print the scene's
 * state. A malformed line, a negative count or an unknown name gets the usage instead.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game: loads its scene, prints where each collider stands on screen, then plays the
/// frames from the commands read, one a line.
/// </summary>
public static class Program
{
    public const string Usage = "commands: mouse X Y | press | release | frames N | touch NAME";

    public static void Main()
    {
        Run(new RagdollScene(), Console.In, Console.Out);
    }

    public static void Run(RagdollScene scene, TextReader input, TextWriter output)
    {
        output.WriteLine(scene.Layout());
        output.WriteLine(Usage);
        string line;
        while ((line = input.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A blank line yields an empty command, which matches no branch and gets the usage.
            string command = words.Length == 0 ? "" : words[0];
            // Invariant culture keeps the decimal point a dot whatever the machine's locale.
            if (command == "mouse" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
                && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
            {
                Input.mousePosition = new Vector3(x, y, 0);
            }
            else if ((command == "press" || command == "release") && words.Length == 1)
            {
                Input.SetMouseButton(0, command == "press");
            }
            else if (command == "frames" && words.Length == 2 && int.TryParse(words[1], out int count) && count >= 0)
            {
                scene.Frames(count);
                output.WriteLine(scene.State());
            }
            else if (command == "touch" && words.Length == 2 && scene.Touch(words[1]))
            {
                output.WriteLine(scene.State());
            }
            else
            {
                output.WriteLine(Usage);
            }
        }
    }
}
