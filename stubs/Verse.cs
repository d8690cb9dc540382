// A plain stand-in for the game, not the game: the Verse members the mod calls and its start.
using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Verse
{
    public class ModContentPack { }

    public abstract class Mod
    {
        protected Mod(ModContentPack content) { }
    }

    public static class Log
    {
        public static void Message(string text) { Console.WriteLine(text); }
        public static void Error(string text) { Message(text); }
    }

    public static class Game
    {
        // Constructs each mod folder's Mod classes, then goes on loading.
        public static void Main(string[] modFolders)
        {
            foreach (var folder in modFolders)
                foreach (var dll in Directory.GetFiles(Path.Combine(folder, "Assemblies"), "*.dll"))
                    foreach (var type in Assembly.LoadFrom(dll).GetTypes())
                        if (type.IsSubclassOf(typeof(Mod)) && !type.IsAbstract)
                            Activator.CreateInstance(type, new ModContentPack());
            Thread.Sleep(3000);
            Console.WriteLine("[Game] loaded.");
        }
    }
}
