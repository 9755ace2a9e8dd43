/// <summary>
/// Shows a NativePopUp named by the condition's enum name, passing the flag along.
/// </summary>
public static class MobileNativeRequest
{
    public static void NativeRequest(PopUpButtonSript.BtnCondition condition, bool flag = false)
    {
        NativePopUp.Show(condition.ToString(), flag);
    }
}
