/*
 * Serializable snapshot of a PlayerInfo's level, xp, money, current car and four car-ownership
 * flags, copied field by field when constructed.
 */
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    public int level, xp, money, currentcar;
    public bool firstcar, secondcar, thirdcar, fourthcar;
    public PlayerData(PlayerInfo player)
    {
        level = player.level;
        xp = player.xp;
        money = player.money;
        currentcar = player.currentcar;

        firstcar = player.firstcar;
        secondcar = player.secondcar;
        thirdcar = player.thirdcar;
        fourthcar = player.fourthcar;
    }
}
