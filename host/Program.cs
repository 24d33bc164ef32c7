// The start: builds the Loading scene, runs frames until it has opened the Game scene, prints the
// main window, then runs the commands (README: Commands) from standard input or the file named.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        GameScene.Start();
        UnityEngine.UI.Text text = Engine.Find("Canvas/Loading/Text").GetComponent<UnityEngine.UI.Text>();
        int second = 0;
        string shown = null;
        while (Engine.Find("Launch") == null)
        {
            if (Time.time >= second)
            {
                second++;
                Console.WriteLine("Loading " + (shown = text.text));
            }
            Engine.Frame(Commands.FrameTime);
        }
        if (shown != text.text)
            Console.WriteLine("Loading " + text.text);
        // The Game scene's first frame: its objects start.
        Engine.Frame(Commands.FrameTime);
        Console.Write(Commands.Print(Engine.Find("Canvas")));
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            if (!Commands.Run(line, Console.Out))
                break;
        }
        return 0;
    }
}
