// Stand-in for the Unity player: starts scene 0 in the working directory (src/) and reads the commands of
// README.md (Start the game) from standard input, one a line, until `quit`, the end of input, or Application.Quit.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Session session = new Session();
		session.Start();
		string line;
		while (!session.quit && (line = Console.ReadLine()) != null)
		{
			try
			{
				if (!session.Execute(line, Console.Out))
				{
					break;
				}
			}
			catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
			{
				Console.Out.WriteLine("bad command: " + line);
			}
			Console.Out.Flush();
		}
		return 0;
	}
}
