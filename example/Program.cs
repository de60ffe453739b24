// Starts the game as Unity would, then runs one frame for each command read from standard input.
System.Console.WriteLine(Host.Start());
for (var line = System.Console.ReadLine(); line != null; line = System.Console.ReadLine())
{
    if (System.Console.IsInputRedirected)
        System.Console.WriteLine("> " + line);
    System.Console.WriteLine(Host.Play(line));
}
