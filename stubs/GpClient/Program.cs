// Stand-in of GP's client: the start. Usage: GpClient.exe [web|desktop]; commands on standard input.
using System;
using System.IO;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;

namespace GpClient
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var platform = args.Length > 0 && args[0] == "desktop" ? DexPlatforms.DesktopClient : DexPlatforms.WebClient;
            var folder = AppDomain.CurrentDomain.BaseDirectory;
            Directory.SetCurrentDirectory(folder);
            GpHost.Prompt = question => { Console.WriteLine(question); return Next(); };
            var client = new Client(platform, Path.Combine(folder, "AddIns"));
            Console.WriteLine("Dynamics GP (stand-in), " + platform + ". Type a command; 'commands' lists them.");
            string line;
            while ((line = Next()) != null)
            {
                try
                {
                    if (!client.Execute(line)) break;
                }
                catch (Exception e)
                {
                    // GP shows an add-in's unhandled exception and goes on
                    Console.WriteLine("Unhandled exception: " + e);
                }
            }
        }

        private static string Next()
        {
            var line = Console.ReadLine();
            if (line != null && Console.IsInputRedirected) Console.WriteLine("> " + line);
            return line;
        }
    }
}
