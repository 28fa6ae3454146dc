// Stand-in for the phone's toast: the message is printed on the console.
using System;

public class ToastManager
{
    public static void showToast(string message, bool isLongDuration)
    {
        Console.WriteLine("[toast] " + message);
    }
}
