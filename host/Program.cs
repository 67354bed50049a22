// The start: plays the host's part for the game's scripts. It builds the scenes, runs the frames and reads
// one command a line from stdin (see `help`). Options: --data DIR (where the save is kept), --seed N.
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null;
            int seed = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data") data = args[i + 1];
                else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
            }
            Session session = new Session(Console.Out);
            session.Start(data, seed);
            string line;
            while (!session.Ended && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                session.Execute(line);
            }
            return 0;
        }
    }
}
