using System;

// Starts the game: `dotnet run --project player [Scene]`, then one command a line on standard input.
public static class Program
{
    public static int Main(string[] args)
    {
        Driver driver = new Driver(Console.Out);
        driver.Load(args.Length > 0 ? args[0] : Scenes.Start);
        driver.Wait(1);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!driver.Execute(line)) break;
        }
        return 0;
    }
}
