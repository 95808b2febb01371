// Starts the app, then reads one host command a line from standard input (see Host.Command).
using System;

Host.Start();
for (string line; (line = Console.ReadLine()) != null;)
    Host.Command(line.Trim());
