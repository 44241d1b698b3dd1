using System.Runtime.CompilerServices;

// The start (App) and the tests run the designers, which are internal.
[assembly: InternalsVisibleTo("App")]
[assembly: InternalsVisibleTo("RALDATIA.Tests")]
