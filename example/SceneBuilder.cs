// Builds what the game's scene holds, as Unity's scene loading would: the objects, their components
// and their serialized fields, set by name. The prefabs sit under an inactive root, as assets.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class SceneBuilder {

    public static void Build() {
        SceneManager.LoadScene("Game");
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        Transform prefabs = new GameObject("prefabs").transform;
        prefabs.gameObject.SetActive(false);

        GameObject attack = Child("attack", prefabs);
        attack.AddComponent<BoxCollider2D>().isTrigger = true;
        attack.AddComponent<AttackController>();

        GameObject player = Child("player", prefabs);
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>();
        PlayerController controller = player.AddComponent<PlayerController>();
        Set(controller, "attackPrefab", attack);
        player.AddComponent<PlayerCollision>().playerController = controller;
        player.AddComponent<UpdateOrder>();

        GameObject icon = Child("icon", prefabs);
        ToggleSprite toggle = icon.AddComponent<ToggleSprite>();
        Set(toggle, "m_on", Child("on", icon.transform));
        Set(toggle, "m_off", Child("off", icon.transform));

        // In RoomGenerator's order: left, bottom, top, right.
        GameObject[] doors = new[] { "Left", "Down", "Up", "Right" }.Select(tag => {
            GameObject go = Child("door " + tag, prefabs);
            go.tag = tag;
            go.AddComponent<SpriteRenderer>();
            BoxCollider2D trigger = go.AddComponent<BoxCollider2D>();
            trigger.isTrigger = true;
            DoorTile door = Parts(go.AddComponent<DoorTile>());
            door.m_door = Child("door", go.transform);
            Set(door, "m_wall", Child("wall", go.transform));
            Set(door, "m_triggerCollider", trigger);
            return go;
        }).ToArray();
        GameObject tile = Child("tile", prefabs);
        tile.AddComponent<SpriteRenderer>();
        Parts(tile.AddComponent<Tile>());

        RoomGenerator generator = new GameObject("generator").AddComponent<RoomGenerator>();
        foreach (string kind in new[] { "corner", "wall", "floor" }) {
            Set(generator, "m_" + kind, new Sprite { name = kind });
            Set(generator, "m_" + kind + "Material", new Material { name = kind });
        }
        Set(generator, "m_doorPrefabs", doors);
        Set(generator, "m_tilePrefab", tile);

        Dungeon dungeon = new GameObject("dungeon").AddComponent<Dungeon>();
        for (int x = 0; x < 3; x++) {
            for (int y = 0; y < 3; y++) {
                generator.GenerateRoom(16, 9);
                Room room = GameObject.Find("room").GetComponent<Room>();
                room.gameObject.name = "room " + x + " " + y;
                room.transform.SetParent(dungeon.transform);
                room.transform.position = new Vector3(16 * x, 9 * y);
                room.IndexInDungeon = new Vector2(x, y);
                // Clear of the door triggers, which a 1 by 1 player touches within 1 unit.
                room.leftSpawn = Child("left spawn", room.transform, new Vector3(-6, 0));
                room.rightSpawn = Child("right spawn", room.transform, new Vector3(6, 0));
                room.upSpawn = Child("up spawn", room.transform, new Vector3(0, 2));
                room.downSpawn = Child("down spawn", room.transform, new Vector3(0, -2));
            }
        }

        GUIController hud = new GameObject("hud").AddComponent<GUIController>();
        hud.m_lifeBar = Bar("lives", 2, icon);
        hud.m_lifeEnergy = Bar("energy", 5, icon);

        InfoReliq info = new GameObject("info").AddComponent<InfoReliq>();
        info.panel = new GameObject("info panel");
        info.text = Child("info text", info.panel.transform);
        new GameObject("info button").AddComponent<Button>().onClick.AddListener(info.TapPanel);
        MenuScript menu = new GameObject("menu").AddComponent<MenuScript>();
        menu.panel = new GameObject("settings panel");
        menu.panel.SetActive(false);
        new GameObject("settings button").AddComponent<Button>().onClick.AddListener(menu.OpenSettings);

        NetworkManager network = new GameObject("network").AddComponent<NetworkManager>();
        network.playerPrefab = player;
        network.StartHost();
    }

    // Another player joins: the server spawns it from the player prefab, not as the local player.
    public static GameObject Join(float x, float y) {
        GameObject prefab = GameObject.Find("network").GetComponent<NetworkManager>().playerPrefab;
        GameObject player = GameObject.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
        NetworkServer.Spawn(player);
        return player;
    }

    // The bar's icons in order, # for on and . for off.
    public static string Icons(BarWithUnits bar) {
        return string.Concat(Enumerable.Range(0, bar.transform.childCount)
            .Select(i => bar.transform.GetChild(i).GetChild(0).gameObject.activeSelf ? '#' : '.'));
    }

    // Sets a serialized field by name, private ones too, as the scene's data does.
    public static void Set(object target, string field, object value) {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static GameObject Child(string name, Transform parent) {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    static Transform Child(string name, Transform parent, Vector3 localPosition) {
        Transform child = Child(name, parent).transform;
        child.localPosition = localPosition;
        return child;
    }

    static T Parts<T>(T tile) where T : Tile {
        tile.GameObject = tile.gameObject;
        tile.Transform = tile.transform;
        tile.SpriteRenderer = tile.GetComponent<SpriteRenderer>();
        return tile;
    }

    static BarWithUnits Bar(string name, int units, GameObject icon) {
        BarWithUnits bar = new GameObject(name).AddComponent<BarWithUnits>();
        Set(bar, "m_maxUnits", units);
        Set(bar, "m_unitPrefab", icon);
        return bar;
    }
}
