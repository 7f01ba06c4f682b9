// The start of LiveTrace on the platform stand-in (see Platform.cs): one command a line on standard input.
using System;
using LiveTraceHost;

var host = new Host();
host.Start();
string line;
while ((line = Console.ReadLine()) != null && host.Run(line))
{
}
host.Stop();
