/*
 * Holds the rooms placed under it as m_rooms[x][y] by their IndexInDungeon (x the column, y the
 * row, growing upward), and opens each room's doors by its place in the grid: the doors on the
 * grid's edges stay walls.
 */
using UnityEngine;

public class Dungeon : MonoBehaviour {

    private static Dungeon _instance;
    public static Dungeon Instance { get { return _instance; } }

    public Room[][] m_rooms;

    private void Awake() {
        _instance = this;
    }

    private void Start() {
        Room[] rooms = GetComponentsInChildren<Room>();
        int width = 0;
        int height = 0;
        foreach (Room room in rooms) {
            width = Mathf.Max(width, (int)room.IndexInDungeon.x + 1);
            height = Mathf.Max(height, (int)room.IndexInDungeon.y + 1);
        }
        m_rooms = new Room[width][];
        for (int x = 0; x < width; x++) {
            m_rooms[x] = new Room[height];
        }
        foreach (Room room in rooms) {
            int x = (int)room.IndexInDungeon.x;
            int y = (int)room.IndexInDungeon.y;
            m_rooms[x][y] = room;
            room.UnlockDoors(Place(x == 0, x == width - 1, y == 0, y == height - 1));
        }
    }

    private static Room.DoorsActive Place(bool left, bool right, bool bottom, bool top) {
        if (left) {
            return bottom ? Room.DoorsActive.CORNER_L_B : top ? Room.DoorsActive.CORNER_L_T : Room.DoorsActive.LEFT;
        }
        if (right) {
            return bottom ? Room.DoorsActive.CORNER_R_B : top ? Room.DoorsActive.CORNER_R_T : Room.DoorsActive.RIGTH;
        }
        if (bottom) {
            return Room.DoorsActive.BOTTOM;
        }
        return top ? Room.DoorsActive.TOP : Room.DoorsActive.ALL;
    }
}
