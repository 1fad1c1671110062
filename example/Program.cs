// Starts level "2" on the stand-in engine, as Unity would load its scene, and plays it as a
// person would: one piece swiped into the other, then frames until the win panel shows.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        LevelScene scene = LevelScene.Load("2");
        // The names are taken now because a piece that is knocked out compares equal to null
        // afterwards.
        string[] names = scene.pieces.Select(p => p.name).ToArray();
        var log = new StringWriter();
        TextWriter console = Console.Out;
        // From here until the console is restored, everything the game logs through Debug.Log goes
        // into log instead of the screen.
        Console.SetOut(log);

        PlayerLoop.Run(0.5f);
        LevelScene.Swipe(scene.pieces[0], Vector2.right);
        float played = 0;
        // The loop ends when the win panel shows, or after 30 s, which is 1800 frames of 1/60 s.
        while (!scene.canvas.winPanel.activeSelf && played < 30)
        {
            PlayerLoop.Step(1 / 60f);
            played += 1 / 60f;
        }
        Console.SetOut(console);

        Console.WriteLine("Level 2: the red piece was swiped towards the purple one.");
        Console.WriteLine("Game log (each line once, with how often it came):");
        // Identical log lines are grouped, so each prints once with its count.
        foreach (var line in log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).GroupBy(l => l))
            Console.WriteLine($"  {line.Key} (x{line.Count()})");
        // The index i pairs each saved name with the same slot in pieces. A slot that compares
        // equal to null marks a piece that was knocked out.
        Console.WriteLine("Knocked out: " + string.Join(", ", names.Where((name, i) => scene.pieces[i] == null)));
        Console.WriteLine("The red piece ends at " + scene.pieces[0].transform.position + ", its stand at (-1.00, 0.00, 0.00)");
        Console.WriteLine("Pieces left: " + GameObject.FindGameObjectsWithTag("Player").Length);
        Console.WriteLine("Win panel shown: " + scene.canvas.winPanel.activeSelf + $" after {played:F1} s");
        // A star counts as shown when its Animator has received the "StarWin" trigger.
        Console.WriteLine("Stars shown: " + scene.stars.Count(s => s.triggers.Contains("StarWin")));
        foreach (string key in new[] { "2stars", "2Complete", "TotalStars" })
            Console.WriteLine($"{key} = {PlayerPrefs.GetInt(key)}");
    }
}
