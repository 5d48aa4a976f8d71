// Does the script host's part through the stand-in in stubs/.
using System;
using System.Threading;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

class Program
{
    static void Main()
    {
        // One script instance keeps its state across both key presses and all the ticks below, so
        // the order of these steps matters.
        var script = new driveJump();
        script.PressKey(Keys.NumPad2);
        Console.WriteLine("On foot, NumPad2: " + Function.Calls.Count + " native calls");

        var car = new Vehicle { Position = new Vector3(100f, 200f, 10f), Speed = 20f };
        Game.Player.Character.CurrentVehicle = car;
        script.PressKey(Keys.NumPad2);
        Console.WriteLine("In a car at (100, 200, 10) with 20 m/s, NumPad2:");
        foreach (var call in Function.Calls)
        {
            // Shows each recorded native's hash in hexadecimal and only its first argument.
            Console.WriteLine("  native " + call.Hash.ToString("X") + ": " + call.Arguments[0]);
        }
        Console.WriteLine("  speed " + car.Speed + " m/s, pitch " + car.Rotation.X + " degrees");

        // The pause of more than half a second before the landing tick matches the wait the tests
        // use before a landing ends a jump.
        car.IsInAir = true;
        script.RaiseTick();
        Thread.Sleep(600);
        Console.WriteLine("Landed at (130, 240, 10):");
        // Lands (30, 40) away from the start position, an offset the tests expect to report as 50
        // m.
        car.Position = new Vector3(130f, 240f, 10f);
        car.IsInAir = false;
        script.RaiseTick();
    }
}
