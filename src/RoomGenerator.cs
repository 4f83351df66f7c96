using UnityEngine;

public class RoomGenerator : MonoBehaviour
{

	[SerializeField]
	private Sprite m_corner, m_wall, m_floor;
	[SerializeField]
	private Material m_cornerMaterial, m_wallMaterial, m_floorMaterial;

	[SerializeField]
	private GameObject[] m_doorPrefabs;

	[SerializeField]
	private GameObject m_relicPrefab;

	[SerializeField]
	private GameObject m_tilePrefab;

	private Tile[] m_tiles;

	public void GenerateRoom(int width, int height)
	{
		// Create the room
		GameObject roomObj = new GameObject("room");
		Room room = roomObj.AddComponent<Room>();
		room.Doors = new DoorTile[4];
		Transform roomTransform = roomObj.transform;

		m_tiles = new Tile[width * height];

		// Compute the centre of the room
		var centreX = width * 0.5f;
		var centreY = height * 0.5f;

		// Place doors
		for(int i = 0; i < m_doorPrefabs.Length; i++) 
		{
			// Create and position the door
			GameObject doorObj = GameObject.Instantiate(m_doorPrefabs[i]);
			DoorTile door = doorObj.GetComponent<DoorTile>();
			door.Transform.SetParent(roomTransform);
			door.Transform.localScale = Vector2.one;

			if(i == 0)
				door.Transform.position = new Vector2(-centreX + 0.5f,    0.0f);
			else if (i == 1)
				door.Transform.position = new Vector2(0.0f, -centreY + 0.5f   );
			else if(i == 2)
				door.Transform.position = new Vector2(0.0f,  centreY - 0.5f);
			else
				door.Transform.position = new Vector2(centreX - 0.5f, 0);

			// Add door to the room
			room.Doors[i] = door;
		}



		for (int x = 0; x < width; x++)
		{
			for (int y = 0; y < height; y++)
			{
				// Create a tile
				GameObject tileObj = Instantiate(m_tilePrefab, new Vector2(x - centreX + 0.5f, y - centreY + 0.5f), Quaternion.identity);
				tileObj.name = "Tile" + x + y;

				Tile tile = tileObj.GetComponent<Tile>();
				tile.Transform.SetParent(roomTransform);
				tile.Transform.localScale = Vector3.one;

				// Add to array
				m_tiles[x + y * width] = tile;

				// If we are at the x == 0 row
				if (x == 0)
				{
					// If we are the corner
					if (y == 0)
					{
						tile.SpriteRenderer.sprite = m_corner;
						tile.SpriteRenderer.material = m_cornerMaterial;
						tile.Transform.localRotation = Quaternion.Euler(0, 0, 90);
					}

					// If we are the other corner
					else if (y == height - 1)
					{
						tile.SpriteRenderer.sprite = m_corner;
						tile.SpriteRenderer.material = m_cornerMaterial;
					}

					// Otherwise we are extreme left
					else
					{
						tile.SpriteRenderer.sprite = m_wall;
						tile.SpriteRenderer.material = m_wallMaterial;
						tile.Transform.localRotation = Quaternion.Euler(0, 0, 90);
					}
				}

				// Otherwise we are in the x == width - 1 row
				else if (x == width - 1)
				{
					// If we are the corner
					if (y == 0)
					{
						tile.SpriteRenderer.sprite = m_corner;
						tile.SpriteRenderer.material = m_cornerMaterial;
						tile.Transform.localRotation = Quaternion.Euler(0, 0, 180);
					}

					// If we are the other corner
					else if (y == height - 1)
					{
						tile.SpriteRenderer.sprite = m_corner;
						tile.SpriteRenderer.material = m_cornerMaterial;
						tile.Transform.localRotation = Quaternion.Euler(0, 0, -90);
					}

					// Otherwise we are extreme right
					else
					{
						tile.SpriteRenderer.sprite = m_wall;
						tile.SpriteRenderer.material = m_wallMaterial;
						tile.Transform.localRotation = Quaternion.Euler(0, 0, -90);
					}
				}

				// Otherwise we are neither x == 0 nor x == width - 1

				// If we are the bottom row
				else if (y == 0)
				{
					tile.SpriteRenderer.sprite = m_wall;
					tile.SpriteRenderer.material = m_wallMaterial;
					tile.Transform.localRotation = Quaternion.Euler(0, 0, 180);
				}

				// If we are the top row
				else if (y == height - 1)
				{
					tile.SpriteRenderer.material = m_wallMaterial;
					tile.SpriteRenderer.sprite = m_wall;
				}

				// Otherwise we are neither x == 0 nor x == width - 1 nor y == 0 nor y == height - 1
				else
				{
					tile.SpriteRenderer.material = m_floorMaterial;
					tile.SpriteRenderer.sprite = m_floor;
				}
			}
		}
	}

}
