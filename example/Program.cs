// The host's part: builds MainMenu, or the scene named on the command line, then takes typed
// commands, one a line, until the input ends (see README.md).
using System;

Commands.Start(args.Length > 0 ? args[0] : "MainMenu");
string line;
while ((line = Console.ReadLine()) != null) Commands.Run(line);
