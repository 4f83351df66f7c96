/*
 * Represents one room of a dungeon grid: it holds four door tiles, its relic, its grid position
 * and four spawn transforms. UnlockDoors turns the doors on or off from a DoorsActive value, where
 * each side or corner value names the walls whose doors are switched off and ALL switches every
 * door on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour
{

    /* Enum usado para ativar as portas já previamente construídas assente nas restrições da sala */
    public enum DoorsActive
    {
        /// <summary>
        /// Corner values pair a horizontal side (L or R) with a vertical one (T or B), and the
        /// doors on both of those sides are switched off.
        /// </summary>
        CORNER_L_T,
        CORNER_L_B,

        CORNER_R_T,
        CORNER_R_B,

        BOTTOM,
        LEFT,
        RIGTH,
        TOP,

        ALL
    }

    /// <summary>
    /// UnlockDoors reads indices 0 to 3 with no length check, so fewer than four entries throws;
    /// going by its cases, index 0 is the left door, 1 bottom, 2 top and 3 right.
    /// </summary>
    public DoorTile[] Doors;
    public RelicTile Relic;

    // Transform para multiplicar a sala no FIWA
    public Transform Transform;

    // posição em Linhas(y)/Colunas(x) no mapa (grafo)
    public Vector2 IndexInDungeon;

    // portais de teletransporte para o boss nas salas
    public Transform rightSpawn;
    public Transform leftSpawn;
    public Transform upSpawn;
    public Transform downSpawn;

    /* Parte usada input de doors ativas */
    public void UnlockDoors(DoorsActive doorsToActive)
    {
        // Each case writes all four doors, so no earlier state carries over between calls; for
        // example CORNER_R_T passes false to indices 2 and 3 (top and right) and true to 0 and 1.
        switch (doorsToActive)
        {
            case DoorsActive.ALL:

                Doors[0].ActiveDoor(true);
                Doors[1].ActiveDoor(true);
                Doors[2].ActiveDoor(true);
                Doors[3].ActiveDoor(true);
                break;

            case DoorsActive.BOTTOM:
                Doors[0].ActiveDoor(true);
                Doors[1].ActiveDoor(false);
                Doors[2].ActiveDoor(true);
                Doors[3].ActiveDoor(true);
                break;

            case DoorsActive.CORNER_L_B:
                Doors[0].ActiveDoor(false);
                Doors[1].ActiveDoor(false);
                Doors[2].ActiveDoor(true);
                Doors[3].ActiveDoor(true);
                break;

            case DoorsActive.CORNER_L_T:
                Doors[0].ActiveDoor(false);
                Doors[1].ActiveDoor(true);
                Doors[2].ActiveDoor(false);
                Doors[3].ActiveDoor(true);
                break;

            case DoorsActive.CORNER_R_B:
                Doors[0].ActiveDoor(true);
                Doors[1].ActiveDoor(false);
                Doors[2].ActiveDoor(true);
                Doors[3].ActiveDoor(false);
                break;

            case DoorsActive.CORNER_R_T:
                Doors[0].ActiveDoor(true);
                Doors[1].ActiveDoor(true);
                Doors[2].ActiveDoor(false);
                Doors[3].ActiveDoor(false);
                break;

            case DoorsActive.LEFT:
                Doors[0].ActiveDoor(false);
                Doors[1].ActiveDoor(true);
                Doors[2].ActiveDoor(true);
                Doors[3].ActiveDoor(true);
                break;

            case DoorsActive.RIGTH:
                Doors[0].ActiveDoor(true);
                Doors[1].ActiveDoor(true);
                Doors[2].ActiveDoor(true);
                Doors[3].ActiveDoor(false);
                break;

            case DoorsActive.TOP:
                Doors[0].ActiveDoor(true);
                Doors[1].ActiveDoor(true);
                Doors[2].ActiveDoor(false);
                Doors[3].ActiveDoor(true);
                break;
        }
    }

    /* Holder de todas as RelicTyles existentes na class */
    public List<RelicTile> Relics;
}
