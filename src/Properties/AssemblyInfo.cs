using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("IntelligentPlanning.Tests")]
