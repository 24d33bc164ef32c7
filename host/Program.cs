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
        int second = 0;
        string shown = null;
        string text = null;
        while (Engine.Find("Launch") == null)
        {
            GameObject loading = Engine.Find("Canvas/Loading/Text");
            text = loading != null ? loading.GetComponent<UnityEngine.UI.Text>().text : text;
            if ((int)Time.time >= second)
            {
                second = (int)Time.time + 1;
                Console.WriteLine("Loading " + (shown = text));
            }
            Engine.Frame(Commands.FrameTime);
        }
        if (shown != text)
            Console.WriteLine("Loading " + text);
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
