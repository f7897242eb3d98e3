// Stand-in for the suite's back end (another program, not in this repository): generic, for running
// the front ends on this machine. Start it bound to this machine only, e.g.
//   dotnet run --project stubs/FenraRo.BackEnd.Stub --urls http://127.0.0.1:5430
FenraRo.BackEnd.Stub.BackEnd.Create(args).Run();
