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
            try
            {
                if (!driver.Execute(line)) break;
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("bad command: " + e.Message);
            }
        }
        return 0;
    }
}
