// The player: does the Unity player's part for the game's scripts on the stand-in engine (README.md).
// It registers the six scenes (Scenes.cs), loads scene 0 and runs typed commands, one a line:
//   wait SECONDS | click BUTTON | touch began|moved|ended X Y | show | quit
// Tests drive the same scenes through the same public calls.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class Player
{
    public Player()
    {
        EngineHost.RegisterScene(0, Splash);
        EngineHost.RegisterScene(1, Menu);
        EngineHost.RegisterScene(2, Instructions);
        EngineHost.RegisterScene(3, Game);
        EngineHost.RegisterScene(4, GameOver);
        EngineHost.RegisterScene(5, Loading);
    }

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var player = new Player();
        player.Load(0);
        player.Run(Console.In, Console.Out);
        PlayerPrefs.Save();
    }

    /// <summary>Loads the scene by build index and runs its first frame.</summary>
    public void Load(int buildIndex)
    {
        SceneManager.LoadScene(buildIndex);
        EngineHost.RunFrame();
    }

    public void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds * 60); frames > 0 && !EngineHost.QuitRequested; frames--) EngineHost.RunFrame();
    }

    /// <summary>Clicks the button in one frame; false where it is not interactable and active.</summary>
    public bool Click(string button)
    {
        bool reached = Find(button)?.GetComponent<Button>()?.Click() == true;
        EngineHost.RunFrame();
        return reached;
    }

    /// <summary>One touch at screen pixels, for one frame.</summary>
    public void Touch(TouchPhase phase, float x, float y)
    {
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        EngineHost.RunFrame();
    }

    /// <summary>The active object of that name, else an inactive one.</summary>
    public GameObject Find(string name) =>
        EngineHost.Objects.Where(go => go.name == name).OrderByDescending(go => go.activeInHierarchy).FirstOrDefault();

    public void Run(TextReader input, TextWriter output)
    {
        string line;
        while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit" && words.Length == 1) return;
            if (words[0] == "show" && words.Length == 1) output.Write(Show());
            else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out var seconds)) Wait(seconds);
            else if (words[0] == "click" && words.Length == 2)
            {
                if (Find(words[1])?.GetComponent<Button>() == null) output.WriteLine("no button " + words[1]);
                else if (!Click(words[1])) output.WriteLine(words[1] + " can't be clicked now");
            }
            else if (words[0] == "touch" && words.Length == 4 && Enum.TryParse(words[1], true, out TouchPhase phase)
                && float.TryParse(words[2], out var x) && float.TryParse(words[3], out var y)) Touch(phase, x, y);
            else output.WriteLine("unknown command: " + line);
        }
        if (EngineHost.QuitRequested) output.WriteLine("the game quit");
    }

    /// <summary>The scene index and each active object with its state.</summary>
    public string Show()
    {
        var text = new StringBuilder("scene " + EngineHost.SceneIndex + "\n");
        foreach (var go in EngineHost.Objects)
            if (go.transform.parent is null) Describe(go, 0, text);
        return text.ToString();
    }

    static void Describe(GameObject go, int depth, StringBuilder text)
    {
        if (!go.activeSelf) return;
        text.Append(' ', 2 * depth).Append(go.name);
        var position = go.transform.position;
        if (position.x != 0 || position.y != 0 || position.z != 0) text.Append(" at " + position);
        if (go.transform.localScale.x != 1) text.Append(" width " + go.transform.localScale.x.ToString("F2"));
        if (go.GetComponent<Text>() is Text label) text.Append($" \"{label.text}\"" + (label.color.Equals(new Color(1, 1, 1)) ? "" : " " + label.color));
        if (go.GetComponent<Button>() is Button button) text.Append(button.interactable ? " [button]" : " [button, not interactable]");
        if (go.GetComponent<Image>()?.sprite is Sprite sprite) text.Append(" sprite " + sprite.name);
        if (go.GetComponent<AudioSource>() is AudioSource audio)
            text.Append($" clip {audio.clip?.name ?? "none"}{(audio.isPlaying ? " playing" : "")} volume {audio.volume:F2}{(audio.lastOneShot is null ? "" : " played " + audio.lastOneShot.name)}");
        if (go.GetComponent<Animator>() is Animator animator)
            foreach (var flag in animator.Bools.Where(flag => flag.Value)) text.Append(" " + flag.Key);
        text.Append('\n');
        for (int i = 0; i < go.transform.childCount; i++) Describe(go.transform.GetChild(i).gameObject, depth + 1, text);
    }
}
