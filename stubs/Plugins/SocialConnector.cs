// Stand-in for the SocialConnector share plug-in: a post prints its text and image path, and
// says when the image file is missing. Nothing is posted.
using System;
using System.IO;

public static class SocialConnector
{
	public enum ServiceType { Twitter, Facebook, Line }

	public static void PostMessage(ServiceType service, string message, string url, string imagePath)
	{
		Console.WriteLine(string.Format("[share {0}] {1} {2}", service, message.Replace("\n", " / "), url));
		Console.WriteLine(File.Exists(imagePath) && new FileInfo(imagePath).Length > 0
			? "[share image] " + imagePath
			: "[share image missing] " + imagePath);
	}
}
