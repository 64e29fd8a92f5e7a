// The start: builds the level, then plays one frame for each line of standard input.
Level level = new Level();
string line;
while ((line = Console.ReadLine()) != null)
    Console.WriteLine(level.Frame(line));
