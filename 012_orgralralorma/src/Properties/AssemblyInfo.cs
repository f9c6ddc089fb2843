using System.Runtime.CompilerServices;

// The tests join the program's classes as the program does, including its internal ones.
[assembly: InternalsVisibleTo("Ralralor.Ma.Tests")]
