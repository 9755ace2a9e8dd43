// A plain stand-in for the phone's native pop-ups, which can't be shown here: it prints which pop-up was asked for.
using System;

public static class NativePopUp
{
    public static void Show(string condition, bool flag) => Console.WriteLine($"pop-up {condition} {flag}");
}
