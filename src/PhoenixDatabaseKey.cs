/// <summary>
/// The enum names serve as PlayerPrefs keys through DatabaseScript.
/// </summary>
public class PhoenixDatabaseKey
{
    public enum DatabaseKey { KIsAdsShow, KIsUnlockAllObject, KAppInstalledTime, KInterSkipLoadSec, KActivePlayer }
}
