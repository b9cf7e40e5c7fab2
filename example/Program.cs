// The start: does the host's part for the game. It builds the scene with the seed given on the
// command line (none: a random one), then plays each line of standard input, "frames horizontal
// vertical mouseX mouseY [key ...]", and prints the level and a status line at the start and after
// each line.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        GameScene.Build(args.Length > 0 ? int.Parse(args[0]) : null);
        Console.WriteLine(GameScene.Draw());
        Console.WriteLine(GameScene.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            GameScene.Play(line);
            Console.WriteLine(GameScene.Draw());
            Console.WriteLine(GameScene.Status());
        }
    }
}
