// The jobs of the bars, the dungeon, the panels and the tiles, in the example's scene, or on an
// object of their own.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WorldTests {

    static void Click(string button) {
        // Runs the onClick listeners of the object named after the button plus " button", as a tap
        // would.
        GameObject.Find(button + " button").GetComponent<Button>().onClick.Invoke();
    }

    // # for an open door (door on, wall off, trigger on), . for a shut one.
    static string Doors(Room room) {
        return string.Concat(room.Doors.Select(d => {
            // Child 1 of each door is its wall. Any mix other than the two full states gives ?, so
            // a half-open door fails the compare.
            bool wall = d.transform.GetChild(1).gameObject.activeSelf;
            bool trigger = d.GetComponent<BoxCollider2D>().enabled;
            return d.m_door.activeSelf && !wall && trigger ? '#' : !d.m_door.activeSelf && wall && !trigger ? '.' : '?';
        }));
    }

    [Fact]
    public void BarUnitsChangeWithinZeroAndMaxSwitchingOnlyTheChangedIcons() {
        PlayerTests.StartGame();
        BarWithUnits bar = GUIController.Instance.m_lifeEnergy;
        Assert.Equal(5, bar.GetUnits());
        // Removing 2 from 5 leaves 3 and switches off only the last two icons.
        bar.RemoveUnit(2);
        Assert.Equal((3, "###.."), (bar.GetUnits(), SceneBuilder.Icons(bar)));
        bar.AddUnit(1);
        Assert.Equal((4, "####."), (bar.GetUnits(), SceneBuilder.Icons(bar)));
        // Adding zero or removing a negative count changes nothing.
        bar.AddUnit(0);
        bar.RemoveUnit(-1);
        Assert.Equal((4, "####."), (bar.GetUnits(), SceneBuilder.Icons(bar)));
        // SetUnits redraws the icons for 1 but leaves GetUnits at 4. The next AddUnit goes from 4
        // to 5 and switches on only the fifth icon, giving #...#.
        bar.SetUnits(1);
        Assert.Equal((4, "#...."), (bar.GetUnits(), SceneBuilder.Icons(bar)));
        bar.AddUnit(1);
        Assert.Equal((5, "#...#"), (bar.GetUnits(), SceneBuilder.Icons(bar)));
        // Counts past the range stop at its ends: removing 9 gives 0 and adding 9 gives 5.
        bar.RemoveUnit(9);
        Assert.Equal((0, "....."), (bar.GetUnits(), SceneBuilder.Icons(bar)));
        bar.AddUnit(9);
        Assert.Equal((5, "#####"), (bar.GetUnits(), SceneBuilder.Icons(bar)));
    }

    [Fact]
    public void TheDungeonHoldsItsRoomsByIndexAndShutsTheDoorsOnTheGridsEdges() {
        PlayerTests.StartGame();
        // m_rooms is indexed [x][y], and each room's IndexInDungeon matches its place.
        Room[][] rooms = Dungeon.Instance.m_rooms;
        Assert.Equal(3, rooms.Length);
        Assert.All(rooms, column => Assert.Equal(3, column.Length));
        for (int x = 0; x < 3; x++) {
            for (int y = 0; y < 3; y++) {
                Assert.Equal(new Vector2(x, y), rooms[x][y].IndexInDungeon);
            }
        }
        // Left, bottom, top, right.
        Assert.Equal("..##", Doors(rooms[0][0]));
        // Room (2,2) shuts its top and right doors, (1,0) only its bottom, and the middle room
        // keeps all four open.
        Assert.Equal("##..", Doors(rooms[2][2]));
        Assert.Equal("#.##", Doors(rooms[1][0]));
        Assert.Equal("####", Doors(rooms[1][1]));
    }

    [Fact]
    public void WalkingIntoTheRightDoorMovesThePlayerAndSlidesTheCameraOneRoom() {
        PlayerController player = PlayerTests.StartGame();
        Transform camera = Camera.main.transform;
        // After 70 frames of walking right, the player stands at room (1,0)'s left spawn and is
        // held still. The camera is partway along the 16 units to that room.
        Host.Hold("Horizontal", 1);
        Host.Run(70);
        Assert.False(player.canMove);
        Assert.Equal(Dungeon.Instance.m_rooms[1][0].leftSpawn.position, player.transform.position);
        Assert.InRange(camera.position.x, 0.1f, 15.9f);
        // Sixty more frames finish the slide at x 16 and free the player.
        Host.Run(60);
        Assert.True(player.canMove);
        Assert.Equal(new Vector3(16, 0, -10), camera.position);
    }

    [Fact]
    public void AShutDoorAndATriggerWithAnotherTagChangeNothing() {
        PlayerController player = PlayerTests.StartGame();
        // A trigger tagged Finish in the player's path leaves the player free to move and the
        // camera where it was.
        GameObject trap = new GameObject("trap") { tag = "Finish" };
        trap.AddComponent<BoxCollider2D>().isTrigger = true;
        trap.transform.position = new Vector3(-3, 0);
        Host.Hold("Horizontal", -1);
        Host.Run(150);
        Assert.True(player.canMove);
        Assert.Equal(-15, player.transform.position.x, 1);
        Assert.Equal(new Vector3(0, 0, -10), Camera.main.transform.position);
    }

    [Fact]
    public void GenerateRoomLaysCornersWallsAndFloorTurnedAndPlacesTheFourDoors() {
        PlayerTests.StartGame();
        // A 4 by 3 room gives 12 tiles named Tile plus column and row. The name filter keeps out
        // any other children carrying a Tile.
        GameObject.Find("generator").GetComponent<RoomGenerator>().GenerateRoom(4, 3);
        Room room = GameObject.Find("room").GetComponent<Room>();
        // The doors sit at the middles of the edges of a grid centred on the origin: x ±1.5 for
        // four columns, y ±1 for three rows.
        Assert.Equal(new[] { (-1.5f, 0f), (0f, -1f), (0f, 1f), (1.5f, 0f) },
            room.Doors.Select(d => (d.transform.position.x, d.transform.position.y)));
        Tile[] tiles = room.GetComponentsInChildren<Tile>().Where(t => t.gameObject.name.StartsWith("Tile")).ToArray();
        Assert.Equal(12, tiles.Length);
        (string name, string kind, float turn)[] expected = {
            ("Tile00", "corner", 90), ("Tile02", "corner", 0), ("Tile30", "corner", 180), ("Tile32", "corner", -90),
            ("Tile01", "wall", 90), ("Tile31", "wall", -90), ("Tile10", "wall", 180), ("Tile12", "wall", 0),
            ("Tile11", "floor", 0) };
        // Corners sit at the four ends, with walls between them and floor inside. Each kind names
        // both sprite and material, and the turn is the z rotation.
        foreach (var e in expected) {
            Tile tile = tiles.Single(t => t.gameObject.name == e.name);
            Assert.Equal((e.kind, e.kind, e.turn),
                (tile.SpriteRenderer.sprite.name, tile.SpriteRenderer.material.name, tile.Transform.localRotation.eulerAngles.z));
        }
    }

    [Fact]
    public void TheInfoPanelHidesAfterFiveSecondsAndATapTogglesIt() {
        PlayerTests.StartGame();
        GameObject panel = GameObject.Find("info").GetComponent<InfoReliq>().panel;
        // The panel is still on 241 frames in and off by 261, which fits five seconds at a
        // fiftieth of a second per frame.
        Host.Run(240);
        Assert.True(panel.activeSelf);
        Host.Run(20);
        Assert.False(panel.activeSelf);
        Click("info");
        Assert.True(panel.activeSelf);
        Click("info");
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void TheSettingsButtonOpensAndClosesTheSettingsPanel() {
        PlayerTests.StartGame();
        GameObject panel = GameObject.Find("menu").GetComponent<MenuScript>().panel;
        // The settings panel starts hidden, unlike the info panel.
        Assert.False(panel.activeSelf);
        Click("settings");
        Assert.True(panel.activeSelf);
        Click("settings");
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void PlayerMovementMovesItsBodyTenUnitsASecondWithWasdWhileItCanMove() {
        // Loading a scene clears the host's objects and input, so this mover stands alone without
        // SceneBuilder's scene.
        SceneManager.LoadScene("Game");
        GameObject go = new GameObject("mover");
        PlayerMovement movement = go.AddComponent<PlayerMovement>();
        movement.rigidbodyComponent = go.AddComponent<Rigidbody2D>();
        Host.Hold("W", 1);
        Host.Hold("A", 1);
        // Ten frames at 10 units a second move it 2 units on each axis, so the diagonal is not
        // normalised.
        Host.Run(10);
        Assert.Equal(-2, go.transform.position.x, 3);
        Assert.Equal(2, go.transform.position.y, 3);
        Host.Hold("W", 0);
        Host.Hold("A", 0);
        Host.Hold("S", 1);
        Host.Hold("D", 1);
        Host.Run(5);
        Assert.Equal(-1, go.transform.position.x, 3);
        Assert.Equal(1, go.transform.position.y, 3);
        // With canMove false it stays put although S and D are still held.
        movement.canMove = false;
        Host.Run(5);
        Assert.Equal(-1, go.transform.position.x, 3);
        Assert.Equal(1, go.transform.position.y, 3);
    }

    [Fact]
    public void DestroyShowsTheDestroyedLookAndHidesTheWholeOne() {
        SceneManager.LoadScene("Game");
        TileDestructible tile = new GameObject("crate").AddComponent<TileDestructible>();
        GameObject whole = new GameObject("whole");
        GameObject destroyed = new GameObject("destroyed");
        destroyed.SetActive(false);
        // The test builds the tile itself, so SceneBuilder.Set fills its two looks by field name.
        SceneBuilder.Set(tile, "m_undestroyed", whole);
        SceneBuilder.Set(tile, "m_destroyed", destroyed);
        tile.Destroy();
        Assert.True(destroyed.activeSelf);
        Assert.False(whole.activeSelf);
    }
}
