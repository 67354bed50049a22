// Test helper: a host session on a fresh temporary data folder with a fixed seed, its output kept.
using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public sealed class Play
    {
        public readonly StringWriter Output = new StringWriter();
        public readonly Session Session;
        public readonly string Data;

        public Play(string data = null)
        {
            Data = data ?? Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Session = new Session(Output);
            Session.Start(Data, 1);
        }

        public Play Run(params string[] commands)
        {
            foreach (string c in commands) Session.Execute(c);
            return this;
        }
    }
}
