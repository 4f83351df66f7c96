// The start, doing Unity's part: builds the game's scene, starts the host, then reads typed
// commands from standard input, one a line, and prints what the screen shows after each step.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

string[] inputs = { "Horizontal", "Vertical", "LookHorizontal", "LookVertical", "Fire1", "W", "A", "S", "D" };
SceneBuilder.Build();
string line;
while ((line = Console.ReadLine()) != null) {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    float x = 0, value = 0;
    int frames;
    bool pair = words.Length == 3 && float.TryParse(words[2], out value);
    if (command == "hold" && pair && inputs.Contains(words[1])) {
        Host.Hold(words[1], value);
    } else if (command == "step" && words.Length == 2 && int.TryParse(words[1], out frames) && frames >= 0) {
        Host.Run(frames);
        Show();
    } else if (command == "click" && words.Length == 2 && (words[1] == "info" || words[1] == "settings")) {
        GameObject.Find(words[1] + " button").GetComponent<Button>().onClick.Invoke();
    } else if (command == "join" && pair && float.TryParse(words[1], out x)) {
        SceneBuilder.Join(x, value);
    } else {
        Console.WriteLine("can't read: " + line);
    }
}

static void Show() {
    Console.WriteLine($"time {Time.time:0.00} s");
    foreach (PlayerController p in UnityEngine.Object.FindObjectsOfType<PlayerController>()) {
        Animator animator = p.GetComponent<Animator>();
        Console.WriteLine($"{(p.isLocalPlayer ? "local player" : "player")} at {p.transform.position}"
            + $" velocity {p.GetComponent<Rigidbody2D>().velocity} heading {p._heading}"
            + $" Heading {animator.GetInteger("Heading")} Speed {animator.GetFloat("Speed")} canMove {p.canMove}"
            + $" lives {p._lifes} energy {p._energy} order {p.GetComponent<SpriteRenderer>().sortingOrder}");
    }
    Console.WriteLine($"camera at {Camera.main.transform.position}");
    GUIController hud = GUIController.Instance;
    Console.WriteLine($"lives {SceneBuilder.Icons(hud.m_lifeBar)} energy {SceneBuilder.Icons(hud.m_lifeEnergy)}");
    Console.WriteLine($"labels: {string.Join(", ", GUI.labels)}");
    bool info = GameObject.Find("info").GetComponent<InfoReliq>().panel.activeSelf;
    bool settings = GameObject.Find("menu").GetComponent<MenuScript>().panel.activeSelf;
    Console.WriteLine($"info panel {(info ? "shown" : "hidden")}, settings panel {(settings ? "shown" : "hidden")}");
}
