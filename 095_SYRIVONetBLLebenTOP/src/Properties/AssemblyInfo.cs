using System.Runtime.CompilerServices;

// The optimiser's types are internal; the tests drive the simplex solver directly.
[assembly: InternalsVisibleTo("Program.Tests")]
