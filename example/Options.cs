/*
 * Holds the game's choices and turns command-line arguments into them, starting from the field
 * defaults: car 4, quick race, quarter mile, middle difficulty, perfect shifts, one race.
 */
using System;

/// <summary>
/// The choices the game's menus and saved progress would give.
/// </summary>
public class Options
{
	public int Car = 4, Upgrade, Mode = 1, Distance = 1, Difficulty = 1, Defeated, Races = 1;
	public bool NewPlayer;
	/// <summary>early, perfect or late.</summary>
	public string Shift = "perfect";

	public const string Usage = "options: --car 0-8 --upgrade 0-5 --mode 0|1 (career, quick race) --distance 1|2 (quarter, half mile)\n" +
		"  --difficulty 0-2 --defeated N (gangs already beaten) --new (tutorials not yet shown) --shift early|perfect|late --races N";

	public static Options Parse(string[] args)
	{
		Options options = new Options();
		for (int i = 0; i < args.Length; i++)
		{
			string name = args[i];
			// --new is the only flag without a value. Any other name takes the next argument, so
			// "--races --new" tries to parse "--new" as a number and throws.
			if (name == "--new") { options.NewPlayer = true; continue; }
			// A trailing name with no value throws, and Main prints the message with Usage.
			if (i + 1 >= args.Length) throw new ArgumentException("no value for " + name);
			string value = args[++i];
			switch (name)
			{
				case "--car": options.Car = int.Parse(value); break;
				case "--upgrade": options.Upgrade = int.Parse(value); break;
				case "--mode": options.Mode = int.Parse(value); break;
				case "--distance": options.Distance = int.Parse(value); break;
				case "--difficulty": options.Difficulty = int.Parse(value); break;
				case "--defeated": options.Defeated = int.Parse(value); break;
				// Any word other than early or late drives the same as perfect in LaunchRevs and
				// ShiftNow.
				case "--shift": options.Shift = value; break;
				case "--races": options.Races = int.Parse(value); break;
				default: throw new ArgumentException("unknown option " + name);
			}
		}
		return options;
	}
}
