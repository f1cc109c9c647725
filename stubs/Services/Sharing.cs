// Stand-in for the OS sharing service (the share sheet): prints what it is handed.
public static class Sharing
{
	public static void Share(string path)
	{
		System.Console.WriteLine("share: " + path);
	}
}
