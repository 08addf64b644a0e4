// The host: starts the game at the scene whose build index is its argument (0 when none), then
// reads one command a line and prints the log as it comes.
using System;
using UnityEngine;

Debug.onLog = Console.WriteLine;
Host.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
Host.Frame();
string line;
while ((line = Console.ReadLine()) != null && Host.Do(line)) { }
