// The start: does the engine host's part. It sets the screen, registers the three scenes, loads
// scene 0 and turns the commands typed on standard input into frames and input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Each frame the host runs lasts a sixtieth of a second, so "wait 0.5" runs Math.Round(0.5 × 60) =
// 30 frames and "wait 0.001" runs none.
const float FrameTime = 1 / 60f;
// Registration has to come first, because Engine.Load reads the level list it fills; level 0 is
// the splash.
Scenes.Register();
Engine.Load(0);

string line;
while ((line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so a blank line gives no words and Run does nothing.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        Run(words);
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine($"Not understood: {line}");
    }
}

// With the invariant culture, a dot is the decimal point on any machine.
static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

static void Run(string[] words)
{
    switch (words.FirstOrDefault())
    {
        case null:
            break;
        case "wait":
            for (int frames = (int)Math.Round(Number(words[1]) / FrameTime); frames > 0; frames--)
                Engine.Frame(FrameTime);
            break;
        case "click":
            // A click or touch is input for one frame only, because Engine clears both at the end
            // of the frame.
            Engine.click = new Vector2(Number(words[1]), Number(words[2]));
            Engine.Frame(FrameTime);
            break;
        case "touch":
            Engine.touches.Add(new Vector2(Number(words[1]), Number(words[2])));
            Engine.Frame(FrameTime);
            break;
        case "send":
            // A fourth word goes to the method as an int, and without one null is passed;
            // SendMessage runs at once, with no frame.
            GameObject target = GameObject.Find(words[1]);
            if (target == null)
                Console.WriteLine($"No active object {words[1]}");
            else
                target.SendMessage(words[2], words.Length > 3 ? int.Parse(words[3]) : null);
            break;
        case "show":
            Engine.drawn.ForEach(Console.WriteLine);
            break;
        case "where":
            GameObject found = Engine.objects.FirstOrDefault(o => o.name == words[1]);
            if (found == null)
                Console.WriteLine($"No object {words[1]}");
            else
                Console.WriteLine($"{found.name} at {found.transform.position} rotation {found.transform.eulerAngles} {(found.activeSelf ? "active" : "inactive")}");
            break;
        default:
            throw new FormatException();
    }
}
