using UnityEngine;

public class OldInfosToNew : MonoBehaviour
{
    string[] CarNames = { "1Car", "2Car", "3Car", "4Car" };
    public PlayerInfo _PlayerInfo;
    private void Start()
    {
        // "Money" marks an old save; deleting it afterwards keeps the migration from running
        // again.
        if (PlayerPrefs.HasKey("Money"))
        {
            foreach (string CarName in CarNames)
            {
                if (PlayerPrefs.GetInt(CarName) == 1)
                {
                    // Passes only the leading digit, e.g. "3Car" gives "3".
                    _PlayerInfo.changeCarStatus(CarName.Substring(0, 1).ToString(), true);
                }
            }
            _PlayerInfo.CHANGE_MONEY(PlayerPrefs.GetInt("Money"));
            _PlayerInfo.setLevel(PlayerPrefs.GetInt("Level"));
            PlayerPrefs.DeleteKey("Money");
        }
    }
}
