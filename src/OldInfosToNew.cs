/*
 * On start, copies player progress saved under older PlayerPrefs keys into PlayerInfo: owned cars,
 * money and level.
 */
using UnityEngine;

public class OldInfosToNew : MonoBehaviour
{
    string[] CarNames = { "1Car", "2Car", "3Car", "4Car" };
    // The old keys name the cars in the order of PlayerInfo's flags.
    string[] NewCarNames = { "firstcar", "secondcar", "thirdcar", "fourthcar" };
    public PlayerInfo _PlayerInfo;
    private void Start()
    {
        if (PlayerPrefs.HasKey("Money"))
        {
            foreach (string CarName in CarNames)
            {
                if (PlayerPrefs.GetInt(CarName) == 1)
                {
                    // IndexOf finds the old key's position, and the new name at that same position
                    // is passed on.
                    _PlayerInfo.changeCarStatus(NewCarNames[System.Array.IndexOf(CarNames, CarName)], true);
                }
            }
            _PlayerInfo.CHANGE_MONEY(PlayerPrefs.GetInt("Money"));
            _PlayerInfo.setLevel(PlayerPrefs.GetInt("Level"));
            // Removing Money makes the HasKey check fail on later starts, so the copy runs once.
            PlayerPrefs.DeleteKey("Money");
        }
    }
}
