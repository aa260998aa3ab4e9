// Does the Unity engine's part: builds the scenes' objects and runs their frames, triggers and scene loads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Stands in for the engine's loop: Load builds a scene's objects and calls Start on each, and
/// Frames runs Update and then FixedUpdate on every object. It also builds a scene that a script
/// asked for through SceneManager.LoadScene.
/// </summary>
public class Game
{
    public string scene;
    public List<GameObject> objects;

    public Game() => Load("SampleScene");

    public GameObject Find(string name) => objects.Find(o => o.name == name);

    public void Load(string sceneName)
    {
        // Clearing the request before building keeps a LoadScene left over from the old scene from
        // loading again at the next check in Frames.
        SceneManager.sceneToLoad = null;
        scene = sceneName;
        objects = new List<GameObject>();
        if (sceneName == "ClearScene")
            Add("ClearScene", typeof(ClearSceneController));
        else
            SampleScene();
        // Start is sent only once every object exists, so any object a script looks up in Start is
        // already in the list.
        objects.ForEach(o => o.SendMessage("Start"));
    }

    public void Frames(float axis, int count, int mouseButton = -1)
    {
        (Time.deltaTime, Input.horizontalAxis, Input.mouseButtonDown) = (0.02f, axis, mouseButton);
        for (int i = 0; i < count; i++)
        {
            objects.ForEach(o => o.SendMessage("Update"));
            objects.ForEach(o => o.SendMessage("FixedUpdate"));
            // The check comes after both passes, so the whole frame runs on the old objects. Any
            // frames left in the count then run on the new scene's list.
            if (SceneManager.sceneToLoad != null)
                Load(SceneManager.sceneToLoad);
        }
    }

    /// <summary>
    /// Creates a fresh object carrying the tag and hands its Collider2D to the player's
    /// OnTriggerEnter2D. In ClearScene there is no Player, so ?. makes this do nothing.
    /// </summary>
    public void Enter(string tag) =>
        Find("Player")?.SendMessage("OnTriggerEnter2D", new GameObject(tag) { tag = tag }.AddComponent<Collider2D>());

    public string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Maps "left" to -1, "wait" to 0 and "right" to 1. Any other word gives -2 (IndexOf's -1
        // minus one), which the axis >= -1 test rejects.
        int axis = Array.IndexOf(new[] { "left", "wait", "right" }, words.FirstOrDefault()) - 1;
        // For example, "click" runs one frame with mouse button 0, and "right 10" runs ten frames
        // at axis 1.
        if (words is ["click"])
            Frames(0, 1, 0);
        else if (words is ["enter", var tag])
            Enter(tag);
        else if (words is [_, var frames] && axis >= -1 && int.TryParse(frames, out int count))
            Frames(axis, count);
        else
            return "unknown command: " + command;
        return State();
    }

    public string State()
    {
        // ClearScene holds none of the objects read below, so only its name is reported.
        if (scene == "ClearScene")
            return scene;
        var player = Find("Player");
        var controller = player.GetComponent<PlayerContoroller>();
        SpriteRenderer Renderer(string name) => Find(name).GetComponent<SpriteRenderer>();
        return $"{scene} player {player.transform.position} facing {(Renderer("Player").flipX ? "left" : "right")}"
            + $" walking {player.GetComponent<Animator>().GetBool("Walking")} signs {Renderer("Sign").sprite.name}"
            + $" exit right {controller.right} left {controller.left} camera {Find("Main Camera").transform.position}"
            + $" npc {Find("NPC").transform.position.x.ToString("F2", CultureInfo.InvariantCulture)} antenna {Renderer("Antenna").sortingOrder}";
    }

    private void SampleScene()
    {
        // Nine sprites named "0" to "8"; every sign starts on "0".
        var numbers = Enumerable.Range(0, 9).Select(i => new Sprite { name = i.ToString() }).ToArray();
        // All three objects share the name "Sign", and Find returns the first, so State reports
        // only the first sign.
        var signs = Enumerable.Range(0, 3).Select(i => Add("Sign", typeof(SpriteRenderer))).ToArray();
        Array.ForEach(signs, sign => sign.GetComponent<SpriteRenderer>().sprite = numbers[0]);
        var player = Add("Player", typeof(SpriteRenderer), typeof(Animator), typeof(PlayerContoroller), typeof(NewBehaviourScript));
        var teleport = player.GetComponent<NewBehaviourScript>();
        // The right-hand teleporters lead to [0..2], the left-hand ones to [3..5].
        teleport.teleportPositions = new[] { 0f, 10, 20, 70, 60, 50 }.Select(x => new Vector2(x, 0)).ToArray();
        // Each field is set by reflection, as the Inspector would set it. A name that matches no
        // non-public instance field makes GetField return null, and SetValue then throws.
        foreach (var (field, value) in new (string, object)[] { ("exitNumber", signs), ("Hajimenn", numbers), ("_player", player),
            ("bgExitRight", Add("bgExitRight", typeof(SpriteRenderer))),
            ("bgExitLeft", Add("bgExitLeft", typeof(SpriteRenderer))), ("bgExit", new Sprite { name = "bgExit" }) })
            Serialize(teleport, field, value);
        var camera = Add("Main Camera", typeof(CameraFollow));
        Serialize(camera.GetComponent<CameraFollow>(), "targetTransform", player.transform);
        Add("NPC", typeof(NpcController));
        Add("Antenna", typeof(SpriteRenderer), typeof(Anntenn));
    }

    private GameObject Add(string name, params Type[] components)
    {
        var o = new GameObject(name);
        objects.Add(o);
        foreach (var type in components)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
        return o;
    }

    /// <summary>
    /// Only non-public instance fields are found, so the fields named here must be private or
    /// protected.
    /// </summary>
    private static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
