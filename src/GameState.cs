/*
 * Enumerates five game modes, from GAMEPLAY to CUTSCENE, with no attached values.
 */
using UnityEngine;

public enum GameState
{
    GAMEPLAY,
    INVENTARIO,
    ITEMINFO,
    INTERACAO,
    CUTSCENE
}
