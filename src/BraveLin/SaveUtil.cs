using UnityEngine;

namespace BraveLin
{
    /// <summary>
    /// Reads and writes the savers' values through PlayerPrefs.
    /// </summary>
    public static class SaveUtil
    {
        public static int GetInt(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }
    }
}
