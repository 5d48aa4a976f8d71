// A plain stand-in of the game's script host (v2 API): only the members src/driveJump.cs uses. It keeps
// native calls and notifications; no physics, no game loop: the example and tests move the car and tick.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyUp;
        public event KeyEventHandler KeyDown;

        public void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }

        public void PressKey(Keys key)
        {
            KeyDown?.Invoke(this, new KeyEventArgs(key));
            KeyUp?.Invoke(this, new KeyEventArgs(key));
        }
    }

    public class Entity
    {
        public Math.Vector3 Position { get; set; }
        public Math.Vector3 Rotation { get; set; }
        public bool IsInAir { get; set; }
    }

    public class Vehicle : Entity
    {
        public float Speed { get; set; }
    }

    public class Ped : Entity
    {
        private Vehicle currentVehicle;

        public Vehicle CurrentVehicle
        {
            get { return currentVehicle; }
            set
            {
                currentVehicle = value;
                LastVehicle = value ?? LastVehicle;
            }
        }

        // The vehicle the ped is in, or else the one it was in last.
        public Vehicle LastVehicle { get; private set; }
    }

    public class Player
    {
        public Ped Character { get; } = new Ped();
    }

    public static class Game
    {
        public static Player Player { get; } = new Player();
    }

    public class Camera
    {
    }

    public static class World
    {
        public static Camera RenderingCamera { get; set; }
    }

    public static class UI
    {
        public static readonly List<string> Notifications = new List<string>();

        public static void Notify(string message)
        {
            // Records and prints the text, where the real UI.Notify shows an in-game notification
            // instead.
            Notifications.Add(message);
            Console.WriteLine(message);
        }
    }
}

namespace GTA.Math
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}

namespace GTA.Native
{
    public enum Hash : ulong
    {
        SET_TIME_SCALE = 0x1D408577D440E81E
    }

    public static class Function
    {
        public static readonly List<(Hash Hash, object[] Arguments)> Calls = new List<(Hash, object[])>();

        public static void Call(Hash hash, params object[] arguments)
        {
            // Only records the call for tests, unlike ScriptHookVDotNet, where the native function
            // actually runs.
            Calls.Add((hash, arguments));
        }
    }
}
