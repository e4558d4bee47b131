// Stand-in for the Android device: the console program. It launches the app (EVRINIA_IDIOM or the first
// argument: tablet or phone; EVRINIA_API: host:port of the content API, handed to the app's REST client
// before it starts; EVRINIA_DATA: the app's data folder to keep, else a fresh install), prints the screen
// after each step and whenever it changes, and reads commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Threading;
using AndroidStandIn;

var idiom = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("EVRINIA_IDIOM") ?? "tablet";
var screen = Console.Out;
var device = new VirtualDevice(idiom, Environment.GetEnvironmentVariable("EVRINIA_DATA"));
screen.WriteLine("Android device (" + idiom + "), the app's data in " + device.DataFolder + ", its log in logcat.txt there");
screen.Write(device.Run("help"));

var lines = new BlockingCollection<string>();
new Thread(() =>
{
    string line;
    while ((line = Console.In.ReadLine()) != null)
        lines.Add(line);
    lines.CompleteAdding();
}) { IsBackground = true }.Start();

try
{
    device.Launch();
    var last = device.Show();
    screen.Write(last);
    while (device.IsAlive)
    {
        // A command is taken once the screen has settled, as a person acts on what is shown; the
        // screen is shown again whenever it has changed meanwhile.
        device.Settle();
        var now = device.Show();
        if (now != last)
            screen.Write(last = now);
        if (lines.TryTake(out var line, 100))
        {
            if (line.Trim() == "quit")
                break;
            screen.WriteLine("> " + line);
            screen.Write(device.Run(line));
            last = device.Show();
        }
        else if (lines.IsCompleted)
            break;
    }
    if (!device.IsAlive)
        screen.WriteLine("(the app's process has ended)");
}
catch (Exception e)
{
    screen.WriteLine("*** The app has stopped: " + e);
    Environment.ExitCode = 1;
}
finally
{
    device.Dispose();
}
