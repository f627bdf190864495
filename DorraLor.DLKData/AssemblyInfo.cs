using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DLKData.Tests")]
