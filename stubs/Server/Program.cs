// Stand-in for the central server and the institution servers of LiveTrace: see Backend.cs.
using StubServer;

Backend.Build(args).App.Run();
