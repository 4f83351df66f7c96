using UnityEngine;

public class RelicTile : Tile
{
    /* Para facilitar as comparações e atribuições dos objetos qualquer referência a Reliquias deverá ser do tipo RelicType */
    public enum RelicType
    {
        Chalice,
        Eyeball,
        Horn,
        HourGlass,
        Mask,
        Medalion,
        Scepter,
        Stake
    };

    /* Referencia da reliquia */
    public RelicType Reliq;
}
