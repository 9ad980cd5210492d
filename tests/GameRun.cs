using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

// The game keeps its state in static fields, as Unity games do: tests run one at a time, always in the same order.
[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly, DisableTestParallelization = true)]

// Plays the game as a user does: the player (stubs/Player) in a fresh process, commands on its standard input,
// in a working directory holding a copy of src/Assets, so that settings and saves written stay out of src/.
public class GameRun : IDisposable
{
	/// <summary>
	/// A fresh directory per run. "N" writes the Guid as 32 hex digits with no hyphens.
	/// </summary>
	public readonly string directory = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));

	public GameRun()
	{
		string src = Path.Combine(RepositoryRoot(), "src");
		foreach (string file in Directory.GetFiles(Path.Combine(src, "Assets", "Resources"), "*", SearchOption.AllDirectories))
		{
			// The path is made relative to src, so the copy keeps the Assets/Resources prefix that
			// the game's relative paths expect.
			string target = Path.Combine(directory, Path.GetRelativePath(src, file));
			Directory.CreateDirectory(Path.GetDirectoryName(target));
			File.Copy(file, target);
		}
	}

	public static string RepositoryRoot()
	{
		string dir = AppContext.BaseDirectory;
		// If no parent holds the project file, GetDirectoryName returns null past the root and
		// Path.Combine throws.
		while (!File.Exists(Path.Combine(dir, "Assembly-CSharp.csproj")))
		{
			dir = Path.GetDirectoryName(dir);
		}
		return dir;
	}

	public string Resource(string path) => Path.Combine(directory, "Assets", "Resources", path);

	// For a test that calls the game's classes in this process: the copy becomes the working directory and the
	// player's scene is started and run to the title menu, so that Futile, the atlases and the settings are there.
	public Session StartHere(int frames = 300)
	{
		// The current directory is process-wide, which is one reason the tests must not run in
		// parallel.
		Directory.SetCurrentDirectory(directory);
		Session session = new Session();
		session.Start();
		session.Frames(frames);
		return session;
	}

	// Runs the player on these commands; returns what it printed. Its standard error goes to `errors`.
	public string Play(string commands)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
		{
			WorkingDirectory = directory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		using Process process = Process.Start(start);
		// Standard error is drained in parallel. If the player filled that pipe while this thread
		// blocked on standard output, both sides would wait forever.
		var errorTask = process.StandardError.ReadToEndAsync();
		process.StandardInput.Write(commands);
		// Closing standard input gives the player end of file after the last command.
		process.StandardInput.Close();
		string output = process.StandardOutput.ReadToEnd();
		process.WaitForExit();
		errors = errorTask.Result;
		return output;
	}

	// Runs player commands, one a line, in this process (after StartHere); returns what they printed.
	public static string Play(Session session, string commands)
	{
		StringWriter output = new StringWriter();
		// A trailing newline yields an empty last line, which is executed as well.
		foreach (string line in commands.Split('\n'))
		{
			session.Execute(line, output);
		}
		return output.ToString();
	}

	public static string Screen(Session session) => string.Join("\n", session.Screen());

	// "X Y" of the first line of the screen that has all these parts
	public static string At(string screen, params string[] parts)
	{
		// First throws if no line holds every part. Words 1 and 2 are the X and Y that follow the
		// kind.
		string[] words = screen.Split('\n').First(l => parts.All(l.Contains)).Split(' ');
		return words[1] + " " + words[2];
	}

	// The game in play saved into slot 1 with these elements' values (element name, text), then loaded as the
	// title's LOAD GAME does.
	public void SaveAndLoad(Session session, params string[][] values)
	{
		SaveDataManager.saveGameDataToNewFile(1);
		string saved = File.ReadAllText(Resource("SaveData/save1.xml"));
		foreach (string[] v in values)
		{
			// This replaces every element of that name whose content is text only. The value is a
			// regex replacement, so a "$" in it is read as a substitution.
			saved = System.Text.RegularExpressions.Regex.Replace(saved, "<" + v[0] + ">[^<]*</" + v[0] + ">", "<" + v[0] + ">" + v[1] + "</" + v[0] + ">");
		}
		File.WriteAllText(Resource("SaveData/save1.xml"), saved);
		SaveDataManager.loadAllSaveFiles();
		SaveDataManager.aSaveFileWasSelected(1);
		SaveFileScreen.pleaseInitializeNewGame = true;
		session.Frames(600);
	}

	public string errors = "";

	public void Dispose()
	{
		// Leaving the directory first lets it be deleted, as Windows refuses to delete the current
		// directory.
		Directory.SetCurrentDirectory(Path.GetTempPath());
		Directory.Delete(directory, true);
	}
}
