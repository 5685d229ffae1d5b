using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DallaNix.Tests")]
