// The player: does the engine's part for the client. It lays out the boot scene (the UI camera and the object with
// GameMain), runs frames in real time and reads commands from standard input, one a line:
//   tap <path> [@x,y]    taps the active object at a hierarchy path (e.g. LoginView/BtnLogin), with the finger at
//                        its centre or at the screen point x,y (pixels of the 1280 x 720 screen, from the lower left);
//                        in a path of tap, type and touch, name#n is the n-th child of that name (screen prints it)
//   type <path> <text>   types text into the input at (or under) a path
//   touch <path> [@x,y,z] [x2]  touches a scene object at a hierarchy path as a finger on the screen would (a
//                        FingerGestures tap whose ray hits it at its position, or at the world point given; x2 taps
//                        twice), e.g. touch OtherPlayer2002
//   wait <frames>        runs that many frames before the next command
//   screen               prints each active view with its visible labels (name#n where siblings share a name)
//   quit                 ends the program (so does the end of the input)
// Settings: --data <folder> (the app's data, default: Data beside the program),
//           --persistent <folder> (the app's writable folder, default: a new temporary folder).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

/// <summary>Ends the frames once the game asks the app to quit (Application.Quit sends OnApplicationQuit).</summary>
public class QuitListener : MonoBehaviour
{
    public static bool Quit;

    void OnApplicationQuit()
    {
        Quit = true;
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(AppContext.BaseDirectory, "Data");
        string persistent = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length) data = Path.GetFullPath(args[++i]);
            else if (args[i] == "--persistent" && i + 1 < args.Length) persistent = Path.GetFullPath(args[++i]);
            else
            {
                Console.Error.WriteLine("usage: Player [--data <folder>] [--persistent <folder>]");
                return 2;
            }
        }
        bool ownPersistent = persistent == null;
        if (ownPersistent) persistent = Path.Combine(Path.GetTempPath(), "player-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(persistent);
        try
        {
            Run(data, persistent);
        }
        finally
        {
            if (ownPersistent) Directory.Delete(persistent, true);
        }
        return 0;
    }

    static void Run(string data, string persistent)
    {
        Application.dataPath = data;
        Application.persistentDataPath = persistent;

        // The boot scene: the UI camera that the views hang under, and the object that starts the game.
        GameObject uiRoot = new GameObject("UIRoot");
        UnityEngine.Object.DontDestroyOnLoad(uiRoot);
        GameObject uiCamera = new GameObject("Camera");
        uiCamera.transform.parent = uiRoot.transform;
        uiCamera.AddComponent<Camera>();
        uiCamera.AddComponent<UICamera>();
        uiRoot.AddComponent<QuitListener>();
        new GameObject("GameMain").AddComponent<GameMain>();

        // Lines are read on their own thread so that frames go on while nothing is typed.
        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) lines.Add(line);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        int waitFrames = 0;
        var clock = Stopwatch.StartNew();
        long frame = 0;
        while (!QuitListener.Quit)
        {
            PlayerLoop.Step();
            frame++;
            // Frames keep the stand-in's fixed step in real time, so replies from the network arrive as on a device.
            int ahead = (int)(frame * PlayerLoop.FrameTime * 1000 - clock.ElapsedMilliseconds);
            if (ahead > 0) Thread.Sleep(ahead);

            if (waitFrames > 0)
            {
                waitFrames--;
                continue;
            }
            while (waitFrames == 0 && lines.TryTake(out string line))
            {
                waitFrames = Command(line.Trim());
                if (waitFrames < 0) return;
            }
            if (lines.IsCompleted && waitFrames == 0) return;
        }
    }

    /// <summary>Runs one command; gives the frames to wait, or -1 to end.</summary>
    static int Command(string line)
    {
        if (line.Length == 0 || line.StartsWith("#")) return 0;
        string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "tap":
                if (parts.Length < 2) break;
                string tapPath = line.Substring(4).Trim();
                int at = tapPath.LastIndexOf(" @");
                if (at > 0 && tapPath.Substring(at + 2).Split(',').Length == 2)
                {
                    float[] xy = tapPath.Substring(at + 2).Split(',').Select(f => float.Parse(f, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                    tapPath = tapPath.Substring(0, at).Trim();
                    Console.WriteLine(UICamera.Tap(tapPath, new Vector2(xy[0], xy[1])) ? "> tapped " + tapPath : NotTouched(tapPath));
                    return 0;
                }
                Console.WriteLine(UICamera.Tap(tapPath) ? "> tapped " + tapPath : NotTouched(tapPath));
                return 0;
            case "touch":
                if (parts.Length < 2) break;
                return Touch(line.Substring(5).Trim());
            case "type":
                if (parts.Length < 3) break;
                Console.WriteLine(UICamera.Type(parts[1], parts[2]) ? "> typed into " + parts[1] : UICamera.Find(parts[1]) == null ? "> no active object at " + parts[1] : "> nothing takes text at " + parts[1]);
                return 0;
            case "wait":
                int frames;
                if (parts.Length < 2 || !int.TryParse(parts[1], out frames) || frames < 0) break;
                return frames;
            case "screen":
                PrintScreen();
                return 0;
            case "quit":
                return -1;
        }
        Console.WriteLine("> unknown command: " + line + " (tap <path> | type <path> <text> | touch <path> [@x,y,z] [x2] | wait <frames> | screen | quit)");
        return 0;
    }

    /// <summary>touch: the path, then optionally a world point "@x,y,z" and a tap count "x2".</summary>
    static int Touch(string args)
    {
        int taps = 1;
        Vector3? point = null;
        string[] words = args.Split(' ');
        int end = words.Length;
        while (end > 1)
        {
            string w = words[end - 1];
            if (w.Length == 2 && w[0] == 'x' && char.IsDigit(w[1])) taps = w[1] - '0';
            else if (w.StartsWith("@") && w.Substring(1).Split(',').Length == 3)
            {
                float[] v = w.Substring(1).Split(',').Select(f => float.Parse(f, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                point = new Vector3(v[0], v[1], v[2]);
            }
            else break;
            end--;
        }
        string path = string.Join(" ", words, 0, end);
        Console.WriteLine(FingerGestures.Touch(path, taps, point) ? "> touched " + path : NotTouched(path));
        return 0;
    }

    /// <summary>Why a tap or touch did nothing: no active object at the path, or one whose collider is off.</summary>
    static string NotTouched(string path)
    {
        return UICamera.Find(path) == null ? "> no active object at " + path : "> collider off, nothing touched at " + path;
    }

    /// <summary>Each active view (a child of the UI camera) and the text of its visible labels, by path.</summary>
    static void PrintScreen()
    {
        Camera camera = UICamera.mainCamera;
        if (camera == null)
        {
            Console.WriteLine("> no UI camera");
            return;
        }
        Transform root = camera.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform view = root.GetChild(i);
            if (!view.gameObject.activeInHierarchy) continue;
            Console.WriteLine("[" + view.name + "]");
            foreach (UILabel label in view.GetComponentsInChildren<UILabel>())
            {
                if (!label.enabled || string.IsNullOrEmpty(label.text)) continue;
                Console.WriteLine("  " + PathOf(label.transform, root) + ": " + label.text);
            }
        }
    }

    static string PathOf(Transform t, Transform root)
    {
        string path = UICamera.NameOf(t);
        for (Transform p = t.parent; p != null && p != root; p = p.parent) path = UICamera.NameOf(p) + "/" + path;
        return path;
    }
}
