// Usage: dotnet run --project example -- IN_FILE WORD OUT_FILE
using System;
using Velnelia.Collections.Specialized;

// The input file is args[0], the word is args[1] and the output file is args[2].
var list = new StringList(args[0]);
Console.WriteLine($"lines: {list.Count}");
Console.WriteLine($"contains \"{args[1]}\": {list.Contains(args[1])}");
Console.WriteLine($"contains \"{args[1]}\" ignoring case: {list.Contains(args[1], true)}");
// The word is added only after both checks, so they report on the input file's lines alone.
list.Add(args[1]);
list.SaveToFile(args[2]);
Console.WriteLine($"saved {list.Count} lines to {args[2]}");
