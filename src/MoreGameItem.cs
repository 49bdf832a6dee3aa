/// <summary>
/// Serializable record of three strings: a game ID, a game name and an icon URL.
/// </summary>
[System.Serializable]
public class MoreGameItem
{
    public string GameID;
    public string GameName;
    public string IconUrl;
}
