using System.Runtime.CompilerServices;

// The test project runs the internal retriever engines.
[assembly: InternalsVisibleTo("Ralralor.Ma.Tests")]
