/*
 * Unit tests run the driveJump script through key presses and ticks, then check the recorded
 * native calls, the car's speed and rotation, the rendering camera and the notification texts.
 * Each test gets a fresh instance, whose constructor clears the shared static recorders and seats
 * the player in a car pitched 5 degrees.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;

public class DriveJumpTests
{
    /// <summary>
    /// This native is expected first in each start and end sequence, with one bool argument.
    /// </summary>
    const Hash CameraNative = (Hash)0xDCF0754AC3D6FD4E;
    readonly Vehicle car = new Vehicle { Rotation = new Vector3(5f, 0f, 90f) };
    readonly driveJump script;

    public DriveJumpTests()
    {
        Function.Calls.Clear();
        UI.Notifications.Clear();
        Game.Player.Character.CurrentVehicle = car;
        script = new driveJump();
    }

    void Land(float x, float y)
    {
        car.Position = new Vector3(x, y, 0f);
        car.IsInAir = false;
        script.RaiseTick();
    }

    static void AssertCalls(bool camera, float timeScale)
    {
        Assert.Equal(new[] { CameraNative, Hash.SET_TIME_SCALE }, Function.Calls.Select(c => c.Hash).ToArray());
        // Single() fails if any recorded call has more than one argument.
        Assert.Equal(new object[] { camera, timeScale }, Function.Calls.Select(c => c.Arguments.Single()));
    }

    [Fact]
    public void NumPad2WhileDrivingStartsSlowMotionAndLaunchesTheCar()
    {
        script.PressKey(Keys.NumPad2);

        AssertCalls(true, 0.25f);
        Assert.Equal(10f, car.Speed);
        // Only the pitch (X) changes, from 5 to 30 degrees.
        Assert.Equal(new Vector3(30f, 0f, 90f), car.Rotation);
    }

    [Fact]
    public void NumPad2OnFootIsIgnored()
    {
        Game.Player.Character.CurrentVehicle = null;
        script.PressKey(Keys.NumPad2);
        script.RaiseTick();

        Assert.Empty(Function.Calls);
        Assert.Empty(UI.Notifications);
    }

    [Fact]
    public void LandingEndsTheJumpWithTheDistance()
    {
        script.PressKey(Keys.NumPad2);
        World.RenderingCamera = new Camera();
        // Clearing here leaves only the calls made when the jump ends.
        Function.Calls.Clear();
        Thread.Sleep(600);
        // A landing offset of (30, 40) has a length of √(900 + 1600) = 50.
        Land(30f, 40f);

        AssertCalls(false, 1.0f);
        Assert.Null(World.RenderingCamera);
        Assert.Equal(new[] { "Distanz: 50 m" }, UI.Notifications);
    }

    [Fact]
    public void JumpEndsOnlyAfterHalfASecondOnTheGroundOrAfterFifteenSeconds()
    {
        script.PressKey(Keys.NumPad2);
        // Landing right after the press does not end the jump yet.
        Land(3f, 4f);
        Assert.Empty(UI.Notifications);

        Game.Player.Character.CurrentVehicle = null;
        // The player is on foot, so this press is ignored and the first jump stays active.
        script.PressKey(Keys.NumPad2);
        car.IsInAir = true;
        Thread.Sleep(15100);
        // The landing position is still (3, 4), so the timeout reports √(9 + 16) = 5 m.
        script.RaiseTick();
        Assert.Equal(new[] { "Distanz: 5 m" }, UI.Notifications);
    }
}
