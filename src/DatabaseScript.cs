/*
 * Keeps strings in PlayerPrefs under each DatabaseKey's enum name; SetData saves at once only when
 * saveNow is set.
 */
using UnityEngine;

public static class DatabaseScript
{
    public static string GetData(PhoenixDatabaseKey.DatabaseKey key)
    {
        return PlayerPrefs.GetString(key.ToString());
    }

    public static void SetData(PhoenixDatabaseKey.DatabaseKey key, string value, bool saveNow)
    {
        PlayerPrefs.SetString(key.ToString(), value);
        if (saveNow)
        {
            PlayerPrefs.Save();
        }
    }
}
