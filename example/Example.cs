using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The program's start, playing the engine's part: builds in code the scene that the scripts expect,
/// sends Start to every script, then takes one event a line from standard input, handles it in a frame
/// of its own and prints the state that the scripts keep.
/// </summary>
public class Example
{
    /// <summary>
    /// The length of one stepped frame, in seconds.
    /// </summary>
    public const float frameTime = 1f / 60f;

    // The chooser's arrows and two drive buttons share the names "left" and "right", so each group
    // keeps its own references.
    public readonly Dictionary<string, GameObject> driveButtons = new Dictionary<string, GameObject>();
    public readonly Dictionary<string, GameObject> chooserButtons = new Dictionary<string, GameObject>();
    public readonly Dictionary<string, GameObject> colliders = new Dictionary<string, GameObject>();
    public readonly UILabel[] posLabels = new UILabel[4];
    public readonly GameObject car, damageBar, obstacle, startLine, container, loading, otherUI;
    readonly List<GameObject> objects = new List<GameObject>();

    public Example()
    {
        foreach (string name in new[] { "acci", "brk", "handbrk", "left", "right" })
            driveButtons[name] = Add(name).AddComponent<ButtonOnPress>().gameObject;

        damageBar = Add("damageBar");
        damageBar.AddComponent<UISlider>();
        car = Add("PlayerCar");
        car.AddComponent<CarDamage>()._damageBar = damageBar;
        obstacle = Add("obstacle");

        for (int i = 0; i < posLabels.Length; i++)
        {
            posLabels[i] = Add("posLabel" + i).AddComponent<UILabel>();
            posLabels[i].text = "-";
        }
        foreach (string name in new[] { "PlayerCollider", "car1Collider", "car2Collider", "car3Collider" })
        {
            colliders[name] = Add(name);
            MyCurrentPos pos = colliders[name].AddComponent<MyCurrentPos>();
            pos._posLevel = posLabels[0];
            pos._posLevelbot1 = posLabels[1];
            pos._posLevelbot2 = posLabels[2];
            pos._posLevelbot3 = posLabels[3];
        }
        startLine = Add("startLine");
        startLine.tag = "Start";
        startLine.AddComponent<Collider>();

        foreach (string name in new[] { "left", "right", "Play", "back" })
            chooserButtons[name] = Add(name);
        container = Add("container");
        ChooseCar chooser = Add("chooser").AddComponent<ChooseCar>();
        chooser.left = chooserButtons["left"];
        chooser.right = chooserButtons["right"];
        chooser.play = chooserButtons["Play"];
        chooser.back = chooserButtons["back"];
        chooser.container = container;

        otherUI = Add("otherUI");
        otherUI.SetActive(false);
        loading = Add("loading");
        loading.AddComponent<DestroyLoading>().otherUI = otherUI;

        foreach (GameObject gameObject in objects)
            gameObject.SendMessage("Start");
    }

    GameObject Add(string name)
    {
        GameObject gameObject = new GameObject(name);
        objects.Add(gameObject);
        return gameObject;
    }

    /// <summary>
    /// Handles one event (press, release, click, hit, cross or wait and its argument), then steps a
    /// frame; an unknown event or name only steps the frame.
    /// </summary>
    public void Handle(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "press":
                driveButtons.GetValueOrDefault(name)?.SendMessage("OnPress", true);
                break;
            case "release":
                driveButtons.GetValueOrDefault(name)?.SendMessage("OnPress", false);
                break;
            case "click":
                chooserButtons.GetValueOrDefault(name)?.SendMessage("OnClick");
                break;
            case "hit":
                obstacle.tag = name;
                car.SendMessage("OnCollisionEnter", new Collision(obstacle));
                break;
            case "cross":
                colliders.GetValueOrDefault(name)?.SendMessage("OnTriggerEnter", startLine.GetComponent<Collider>());
                break;
            case "wait":
                float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
                float end = Time.time + seconds;
                while (Time.time < end)
                    Time.StepFrame(frameTime);
                return;
        }
        Time.StepFrame(frameTime);
    }

    /// <summary>
    /// One line with the state that the scripts keep.
    /// </summary>
    public string State()
    {
        return string.Format(CultureInfo.InvariantCulture,
            "up={0} set={1} handbrake={2} damage={3} bar={4:0.##} positions={5},{6},{7},{8} " +
            "car={9} container.x={10:0.###} leftArrow={11} rightArrow={12} level={13} loading={14} otherUI={15}",
            PlayerPrefs.GetFloat("up"), PlayerPrefs.GetFloat("set"), CarControllerV2.andHandBrake,
            PlayerTimer._damage, damageBar.GetComponent<UISlider>().value,
            posLabels[0].text, posLabels[1].text, posLabels[2].text, posLabels[3].text,
            PlayerPrefs.GetInt("car"), container.transform.localPosition.x,
            Shown(chooserButtons["left"]), Shown(chooserButtons["right"]),
            Application.loadedLevelName ?? "-", Shown(loading), Shown(otherUI));
    }

    static string Shown(GameObject gameObject)
    {
        return gameObject.activeSelf ? "shown" : "hidden";
    }

    static void Main()
    {
        Example scene = new Example();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            scene.Handle(line);
            Console.WriteLine(scene.State());
        }
    }
}
