using System;
using AxisControlLibrary;

/// <summary>
/// Homes X on the simulated driver that Axis\AxisConfig.cfg names, moves it to 2.5 inches and
/// prints each position the X event reports.
/// </summary>
internal static class Program
{
    private static void Main()
    {
        var api = new AxisControlAPI();
        api.AxisMessages += (sender, e) => Console.WriteLine("Message: " + e.Message);
        api.X += (sender, e) => Console.WriteLine("X: " + e.Position);
        api.Initialize();
        api.HomeX();
        api.MoveAbsoluteX(2.5);
        api.Uninitialize();
    }
}
