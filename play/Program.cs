using System;

// The start: builds the main menu, then carries out typed commands, one a line, until the input ends.
Scenes.Start();
for (string line; (line = Console.ReadLine()) != null;)
{
	if (Console.IsInputRedirected)
		Console.WriteLine("> " + line);
	Commands.Run(line);
}
