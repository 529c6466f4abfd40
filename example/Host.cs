// The engine's and the scene's part, in place of Unity: loads a scene, runs its frames, moves the
// car, and turns typed commands into touches, keys, clicks and contacts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    private const float FrameTime = 0.02f;
    private const float Gravity = 40;
    private const string Usage = "commands: level Level|Tutorial, run SECONDS, enter NAME, exit NAME, hit NAME, tap, swipe up|down, "
        + "key Q|Space|Escape|LeftArrow|RightArrow [SECONDS], click pause|rocket|magnet|shield|again|menu, lefthand on|off, show";

    private readonly HashSet<MonoBehaviour> Started = new HashSet<MonoBehaviour>();
    private readonly List<Collider2D> Inside = new List<Collider2D>();
    private readonly StringBuilder Said = new StringBuilder();

    public GamePlay Game { get; private set; }

    /// <summary>
    /// A new start of the program: no saved values, the clock at zero.
    /// </summary>
    public Host()
    {
        PlayerPrefs.DeleteAll();
        Time.time = 0;
        Time.timeScale = 1;
    }

    public static void Main()
    {
        Host Session = new Host();
        Console.WriteLine(Usage);
        string Line;
        while ((Line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Session.Execute(Line));
        }
    }

    /// <summary>
    /// Carries out one command line and returns the answer.
    /// </summary>
    public string Execute(string Line)
    {
        string[] Words = Line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string Argument = Words.Length > 1 ? Words[1] : string.Empty;
        Said.Clear();
        if (Words.Length == 0)
        {
            return string.Empty;
        }
        if (Words[0] == "level" && (Argument == "Level" || Argument == "Tutorial"))
        {
            Load(Argument);
        }
        else if (Words[0] == "lefthand" && (Argument == "on" || Argument == "off"))
        {
            PlayerPrefs.SetInt("LeftHand", Argument == "on" ? 1 : 0);
            Said.AppendLine("LeftHand = " + PlayerPrefs.GetInt("LeftHand") + ", for the next level loaded");
        }
        else if (Game == null)
        {
            return "no level loaded: level Level|Tutorial";
        }
        else if (Words[0] == "run" && Number(Argument, out float Seconds))
        {
            Run(Seconds);
            Said.AppendLine("ran " + Seconds.ToString(CultureInfo.InvariantCulture) + " s");
        }
        else if ((Words[0] == "enter" || Words[0] == "exit" || Words[0] == "hit") && Words.Length == 2)
        {
            Contact(Words[0], Argument);
        }
        else if (Words[0] == "tap" || (Words[0] == "swipe" && (Argument == "up" || Argument == "down")))
        {
            TouchScreen(Words[0] == "tap" ? 0 : Argument == "up" ? 100 : -100);
        }
        else if (Words[0] == "key" && Enum.TryParse(Argument, out KeyCode Key) && Enum.IsDefined(Key) && Number(Words.Length > 2 ? Words[2] : "0", out float Held))
        {
            Press(Key, Held);
        }
        else if (Words[0] == "click" && Words.Length == 2)
        {
            Click(Argument);
        }
        else if (Words[0] == "show")
        {
            Show();
        }
        else
        {
            return Usage;
        }
        LoadAsked();
        return Said.ToString().TrimEnd();
    }

    /// <summary>
    /// Clears the scene and loads the level: Awake, then Start of every behaviour.
    /// </summary>
    public void Load(string Level)
    {
        foreach (GameObject Root in SceneManager.GetActiveScene().GetRootGameObjects())
        {
            UnityEngine.Object.Destroy(Root);
        }
        Started.Clear();
        Inside.Clear();
        Input.Held.Clear();
        Input.Pressed.Clear();
        Application.loadedLevelName = Level;
        Time.timeSinceLevelLoad = 0;
        Game = Scenes.Build(Level);
        foreach (MonoBehaviour Script in Behaviours(false))
        {
            Send(Script, "Awake");
        }
        StartNew();
        Said.AppendLine("loaded " + Level);
    }

    /// <summary>
    /// Plays that long, a frame every 0.02 s.
    /// </summary>
    public void Run(float Seconds)
    {
        int Frames = (int)Math.Round(Seconds / FrameTime);
        for (int Frame = 0; Frame < Frames; Frame++)
        {
            RunFrame();
        }
    }

    /// <summary>
    /// One frame as Unity runs it: FixedUpdate, physics and trigger stays (unless time is
    /// stopped), Update, then the coroutines whose wait is over.
    /// </summary>
    public void RunFrame()
    {
        Time.deltaTime = FrameTime * Time.timeScale;
        Time.time += Time.deltaTime;
        Time.timeSinceLevelLoad += Time.deltaTime;
        StartNew();
        if (Time.timeScale > 0)
        {
            SendAll("FixedUpdate");
            MoveCar();
            Inside.RemoveAll(Trigger => !Trigger || !Trigger.enabled || !Trigger.gameObject.activeInHierarchy);
            foreach (Collider2D Trigger in Inside.ToList())
            {
                SendCar("OnTriggerStay2D", Trigger);
            }
        }
        SendAll("Update");
        foreach (MonoBehaviour Script in Behaviours(false))
        {
            Script.ResumeCoroutines();
        }
        Input.Pressed.Clear();
        LoadAsked();
    }

    /// <summary>
    /// The car's plain physics: the engine force against a linear drag along x, gravity while
    /// in the air; touching down is a collision with the ground.
    /// </summary>
    private void MoveCar()
    {
        Rigidbody2D Body = Game.GetComponent<Rigidbody2D>();
        Vector2 Velocity = Body.velocity;
        Vector3 Position = Game.transform.position;
        Velocity.x += (Game.GetComponent<ConstantForce2D>().relativeForce.x - Velocity.x) * Time.deltaTime;
        Position.x += Velocity.x * Time.deltaTime;
        bool Landed = false;
        if (Position.y > 0 || Velocity.y > 0)
        {
            Velocity.y -= Gravity * Time.deltaTime;
            Position.y += Velocity.y * Time.deltaTime;
            Landed = Position.y <= 0;
            if (Landed)
            {
                Position.y = 0;
                Velocity.y = 0;
            }
        }
        Body.velocity = Velocity;
        Game.transform.position = Position;
        if (Landed)
        {
            SendCar("OnCollisionEnter2D", new Collision2D(GameObject.Find("Ground")));
        }
    }

    /// <summary>
    /// The car enters or leaves the trigger of, or hits, the first active object with an
    /// enabled collider whose name begins with that name.
    /// </summary>
    private void Contact(string Kind, string Name)
    {
        Collider2D Other = Kind == "exit"
            ? Inside.FirstOrDefault(Trigger => Trigger.name.StartsWith(Name, StringComparison.Ordinal))
            : AllObjects().Where(Found => Found.name.StartsWith(Name, StringComparison.Ordinal))
                .Select(Found => Found.GetComponent<Collider2D>()).FirstOrDefault(Found => Found != null && Found.enabled);
        if (Other == null)
        {
            Said.AppendLine("nothing to " + Kind + " named " + Name);
            return;
        }
        Said.AppendLine(Kind + " " + Other.name);
        if (Kind == "hit")
        {
            SendCar("OnCollisionEnter2D", new Collision2D(Other.gameObject));
            return;
        }
        if (Kind == "enter")
        {
            Inside.Add(Other);
            SendCar("OnTriggerEnter2D", Other);
        }
        else
        {
            Inside.Remove(Other);
            SendCar("OnTriggerExit2D", Other);
        }
    }

    /// <summary>
    /// One touch on the screen's touch area, sent as Unity's event trigger sends it: pointer
    /// enter, a drag of Move pixels (none for a tap), up, and a click for a tap.
    /// </summary>
    private void TouchScreen(float Move)
    {
        Input.Touches.Add(new UnityEngine.Touch { position = new Vector2(400, 240) });
        Game.JumpEvent_Enter();
        if (Move != 0)
        {
            Input.Touches[0] = new UnityEngine.Touch { position = new Vector2(400, 240 + Move) };
            Game.JumpEvent_Drag();
        }
        Game.JumpEvent_Up();
        if (Move == 0)
        {
            Game.JumpEvent_Click();
        }
        Input.Touches.Clear();
        Said.AppendLine(Move == 0 ? "tapped" : "swiped");
    }

    /// <summary>
    /// Presses the key for one frame, or holds it that many seconds.
    /// </summary>
    private void Press(KeyCode Key, float Seconds)
    {
        Input.Pressed.Add(Key);
        Input.Held.Add(Key);
        Run(Math.Max(FrameTime, Seconds));
        Input.Held.Remove(Key);
        Said.AppendLine("pressed " + Key);
    }

    /// <summary>
    /// Clicks the named button if it is shown and interactable, as Unity would.
    /// </summary>
    private void Click(string Name)
    {
        Dictionary<string, (Action Press, string[] Names)> Buttons = new Dictionary<string, (Action, string[])>
        {
            { "pause", (Game.PausePlay, new[] { "PauseButton", "Resume" }) },
            { "rocket", (Game.ButtonRocket, new[] { "RocketButton" }) },
            { "magnet", (Game.ButtonMagnet, new[] { "MagnetButton" }) },
            { "shield", (Game.ButtonShield, new[] { "ShieldButton" }) },
            { "again", (Game.PlayAgain, new[] { "PlayAgain" }) },
            { "menu", (Game.MainMenu, new[] { "MainMenu" }) },
        };
        if (!Buttons.TryGetValue(Name, out (Action Press, string[] Names) Wanted))
        {
            Said.AppendLine(Usage);
            return;
        }
        Button Shown = AllObjects().Where(Found => Wanted.Names.Contains(Found.name)).Select(Found => Found.GetComponent<Button>())
            .FirstOrDefault(Found => Found != null && Found.interactable);
        if (Shown == null)
        {
            Said.AppendLine(Name + " is hidden or locked");
            return;
        }
        Wanted.Press();
        Said.AppendLine("clicked " + Shown.name);
    }

    /// <summary>
    /// What the player sees and hears: each active object with its local x and y and its
    /// components' state, the clips asked for since the last show, then the saved values.
    /// </summary>
    private void Show()
    {
        foreach (GameObject Shown in AllObjects())
        {
            string Path = string.Join("/", Ancestors(Shown.transform).Reverse().Select(Part => Part.name));
            Vector3 Local = Shown.transform.localPosition;
            Said.Append(Path + " (" + Local.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + Local.y.ToString("0.##", CultureInfo.InvariantCulture) + ")");
            if (Shown.transform.localEulerAngles.y != 0)
            {
                Said.Append(" turned " + Shown.transform.localEulerAngles.y);
            }
            foreach (Component Part in Shown.GetComponents<Component>().Where(Part => !(Part is Transform)))
            {
                Said.Append(" | " + Part.GetType().Name + Describe(Part));
            }
            Said.AppendLine();
        }
        Said.AppendLine("PlayerPrefs: " + string.Join(" ", PlayerPrefs.Values.Select(Saved => Saved.Key + "=" + Saved.Value)));
    }

    private static string Describe(Component Part)
    {
        switch (Part)
        {
            case Text Label:
                return " \"" + Label.text + "\"";
            case TextMesh Label:
                return " \"" + Label.text + "\"";
            case Image Fill:
                return " fill " + Fill.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
            case Button Clickable:
                return Clickable.interactable ? " interactable" : " locked";
            case Renderer Drawn:
                return Drawn.enabled ? " on" : " off";
            case Animator Animation:
                return " triggers [" + string.Join(",", Animation.Triggers) + "] bools [" + string.Join(",", Animation.Bools.Select(Flag => Flag.Key + "=" + Flag.Value)) + "]";
            case Rigidbody2D Body:
                return " velocity " + Body.velocity.x.ToString("0.0", CultureInfo.InvariantCulture) + ", " + Body.velocity.y.ToString("0.0", CultureInfo.InvariantCulture);
            case ConstantForce2D Force:
                return " force " + Force.relativeForce.x.ToString("0.0", CultureInfo.InvariantCulture);
            case AudioSource Source:
                string Asked = string.Join(",", Source.Requests.Select(Clip => Clip.name));
                Source.Requests.Clear();
                return (Source.isPlaying ? " playing" : " still") + (Asked.Length > 0 ? " asked: " + Asked : string.Empty);
            case Behaviour Switched:
                return Switched.enabled ? " on" : " off";
        }
        return string.Empty;
    }

    private static bool Number(string Text, out float Value)
    {
        return float.TryParse(Text, NumberStyles.Float, CultureInfo.InvariantCulture, out Value) && Value >= 0;
    }

    private static IEnumerable<Transform> Ancestors(Transform Part)
    {
        for (; Part != null; Part = Part.parent)
        {
            yield return Part;
        }
    }

    private static IEnumerable<GameObject> AllObjects()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Root => Root.transform.Hierarchy())
            .Select(Part => Part.gameObject).Where(Found => Found.activeInHierarchy);
    }

    /// <summary>
    /// The behaviours on active objects; with Enabled, only the enabled ones.
    /// </summary>
    private static List<MonoBehaviour> Behaviours(bool Enabled)
    {
        return AllObjects().SelectMany(Found => Found.GetComponents<MonoBehaviour>()).Where(Script => !Enabled || Script.enabled).ToList();
    }

    private void StartNew()
    {
        foreach (MonoBehaviour Script in Behaviours(true).Where(Started.Add))
        {
            Send(Script, "Start");
        }
    }

    private void SendAll(string Message)
    {
        foreach (MonoBehaviour Script in Behaviours(true))
        {
            if (Script)
            {
                Send(Script, Message);
            }
        }
    }

    private void SendCar(string Message, object Argument)
    {
        foreach (MonoBehaviour Script in Game.GetComponents<MonoBehaviour>())
        {
            Send(Script, Message, Argument);
        }
    }

    /// <summary>
    /// Calls the script's message method, if it has one; an exception is logged, as Unity does,
    /// and the frame goes on.
    /// </summary>
    private static void Send(MonoBehaviour Script, string Message, params object[] Arguments)
    {
        MethodInfo Method = Script.GetType().GetMethod(Message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        try
        {
            Method?.Invoke(Script, Arguments);
        }
        catch (TargetInvocationException Error)
        {
            UnityEngine.Debug.Log(Error.InnerException);
        }
    }

    /// <summary>
    /// Loads the level that the game asked for; "Main Menu" is not part of this project.
    /// </summary>
    private void LoadAsked()
    {
        string Level = Application.LevelToLoad;
        Application.LevelToLoad = null;
        if (Level == "Level" || Level == "Tutorial")
        {
            Load(Level);
        }
        else if (Level != null)
        {
            Said.AppendLine("the game asks for \"" + Level + "\", which is not part of this project");
        }
    }
}
