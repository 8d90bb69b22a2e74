// Stand-in for the EasySDK share and feedback service: prints the text that it would share, and that the feedback form opens.
using System;

public class EasySDK {
	public static void CallShare(string text) => Console.WriteLine("share: " + text);
	public static void CallFeedBack() => Console.WriteLine("feedback form opened");
}
