using System.Runtime.CompilerServices;

// The program's start (App.exe) creates the joint checks and feeds them through their internal
// setters.
[assembly: InternalsVisibleTo("App")]
