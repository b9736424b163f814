using System.Runtime.CompilerServices;
using Xunit;

// Mono's WinForms is not thread-safe: run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
