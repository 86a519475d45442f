// Stand-in for the Unity player: loads GlobalScene, runs the frame loop on real time and reads typed commands from stdin.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

namespace Player
{
    public static class Program
    {
        const double FrameSeconds = 1.0 / 30;

        public static void Main()
        {
            string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            if (!string.IsNullOrEmpty(port)) Scenes.PointClientAt(int.Parse(port));
            Scenes.Register();

            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.Add("quit");
            }) { IsBackground = true }.Start();

            EngineHost.LoadScene("GlobalScene");
            var clock = Stopwatch.StartNew();
            double last = 0, waitUntil = 0;
            while (!EngineHost.QuitRequested)
            {
                double now = clock.Elapsed.TotalSeconds;
                EngineHost.Step((float)(now - last));
                last = now;
                // Unity's player reads no commands; here queued stdin lines run between frames,
                // and "wait 2" at now 5 sets waitUntil to 7, so later lines stay queued while
                // frames keep stepping. Reaching end of input queues a final quit.
                while (now >= waitUntil && !EngineHost.QuitRequested && lines.TryTake(out string line))
                {
                    string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
                    string arg = words.Length > 1 ? words[1] : "", rest = words.Length > 2 ? words[2] : "";
                    string path = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : ""; // click, press and release: the rest of the line, spaces and all
                    switch (words.Length == 0 ? "" : words[0].ToLowerInvariant())
                    {
                        case "": break;
                        case "click": Report(Commands.Click(path)); break;
                        case "type": Report(Commands.Type(arg, rest)); break;
                        case "press": Report(Commands.Press(path, true)); break;
                        case "release": Report(Commands.Press(path, false)); break;
                        case "show": Console.Write(Commands.Show()); break;
                        case "wait" when double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds): waitUntil = now + seconds; break;
                        case "quit": Application.Quit(); break;
                        default: Console.WriteLine("commands: click PATH | type PATH TEXT | press PATH | release PATH | show | wait SECONDS | quit"); break;
                    }
                }
                double sleep = last + FrameSeconds - clock.Elapsed.TotalSeconds;
                if (sleep > 0) Thread.Sleep(TimeSpan.FromSeconds(sleep));
            }
            Environment.Exit(0); // the game's worker threads (log, network) don't end by themselves
        }

        static void Report(string error)
        {
            if (error != null) Console.WriteLine(error);
        }
    }
}
