// The start: the host's part. It gives the build's scene list, loads scene 0, runs frames, and
// turns typed lines into the player's touches (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class start
{
    /// <summary>
    /// Build order: the engine loads scenes[0] first, and a script's LoadScene(n) picks scenes[n],
    /// so moving an entry renumbers every scene the scripts load; the tests share this array.
    /// </summary>
    public static Type[] scenes = { typeof(giris), typeof(loginn), typeof(panel), typeof(mekanizma), typeof(nointernet) };

    static void Main()
    {
        engine oyun = new engine(scenes);
        oyun.load(0);
        // Runs frames until scene 0 has had its first frame and no coroutine waits on a request,
        // so the first prompt already shows whichever scene scene 0 has moved on to.
        oyun.settle();
        // -1 matches no scene index, so the loop's first pass always prints the starting scene.
        int sahne = -1;
        string line;
        while (true)
        {
            // A scene is printed only when a frame has loaded a different one, not after every
            // command.
            if (oyun.index != sahne)
            {
                sahne = oyun.index;
                Console.WriteLine("scene " + sahne + " " + scenes[sahne].Name);
            }
            if ((line = Console.ReadLine()) == null)
            {
                return;
            }
            // Splits into at most three parts, so in "type userinput a b" the text keeps its space
            // as "a b"; a bare command leaves field as "".
            string[] words = line.Trim().Split(' ', 3);
            string field = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "type":
                    oyun.type(field, words.Length > 2 ? words[2] : "");
                    break;
                case "click":
                    oyun.click(field);
                    break;
                case "wait":
                    // Parsed with the invariant culture, so "0.5" means half a second whatever the
                    // machine's locale is.
                    oyun.wait(double.Parse(field, CultureInfo.InvariantCulture));
                    break;
                case "show":
                    show(oyun);
                    break;
                case "offline":
                    // Changes only what Application.internetReachability reports; requests made
                    // through WWW still go out.
                    oyun.online = false;
                    break;
                case "online":
                    oyun.online = true;
                    break;
                case "quit":
                    return;
                default:
                    Console.WriteLine("commands: type FIELD TEXT, click FIELD, wait SECONDS, show, offline, online, quit");
                    break;
            }
            // Runs after every command, unknown ones included, so coroutines and scene loads move
            // on before the next line is read.
            oyun.settle();
        }
    }

    static void show(engine oyun)
    {
        Console.WriteLine("scene " + oyun.index + " " + scenes[oyun.index].Name);
        foreach (KeyValuePair<string, UnityEngine.Object> pair in oyun.objects)
        {
            // A hidden object is still listed here, but click and type on it print "not shown" and
            // do nothing.
            string hidden = pair.Value is Component c && !c.gameObject.activeSelf ? " (hidden)" : "";
            // Text shows in quotes, InputField in brackets, and anything else, such as a Button,
            // by name only.
            string text = pair.Value is Text label ? " \"" + label.text + "\"" : pair.Value is InputField input ? " [" + input.text + "]" : "";
            Console.WriteLine("  " + pair.Key + hidden + text);
        }
        Console.WriteLine("copy buffer: " + oyun.copybuffer);
    }
}
