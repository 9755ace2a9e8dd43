/// <summary>
/// Asks the phone for its native pop-up for a button's condition.
/// </summary>
public static class MobileNativeRequest
{
    public static void NativeRequest(PopUpButtonSript.BtnCondition condition, bool flag = false)
    {
        NativePopUp.Show(condition.ToString(), flag);
    }
}
