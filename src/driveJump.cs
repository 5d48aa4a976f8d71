/*
 * Turns a key press into a slow-motion vehicle jump and reports how far the vehicle went.
 * Releasing NumPad2 while in a vehicle tilts it and sets its speed to at least 10. On the first
 * press of a jump it also records the start position, slows time to a quarter and sets is_jumping.
 * Each tick checks that flag and ends the jump after 15 seconds, or once the last vehicle is on
 * the ground after the first half second. Ending the jump restores time and camera and shows the
 * straight-line distance from start to end.
 */
using System;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;

public class driveJump : Script
{
    private DateTime jump_t;
    private DateTime jump_t_br;
    private Vector3 jump_sta;
    private Vector3 jump_end;

    private bool is_jumping = false;

    /// <summary>
    /// These initializers capture the player's vehicle and ped when the script is built, and
    /// onKeyUp reads both again before use, so a launch always acts on the vehicle the player is in
    /// at that moment.
    /// </summary>
    Vehicle vehicle = Game.Player.Character.CurrentVehicle;
    Ped p_ped = Game.Player.Character;
   
    public driveJump()
    {
        Tick += onTick;
        KeyUp += onKeyUp;
        KeyDown += onKeyDown;
    }
    void onKeyDown(object sender, KeyEventArgs e)
    {
    }
    void onKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.NumPad2)
        {
            vehicle = Game.Player.Character.CurrentVehicle;
            p_ped = Game.Player.Character;

            // Without a vehicle the press does nothing: no timers, no slow motion and no jump
            // flag.
            if (vehicle == null)
            {
                return;
            }

            // A press during a running jump launches the vehicle again but keeps the first start
            // position and timers, so the distance is measured from the first take-off.
            if(!is_jumping)
            {
                // start time abort
                jump_t = DateTime.Now + TimeSpan.FromMilliseconds(15000);
				// minimum time before landing ends the jump
				jump_t_br = DateTime.Now + TimeSpan.FromMilliseconds(500);
                // activate 1. and 3. Person camera
                Function.Call((Hash)0xDCF0754AC3D6FD4E, true);
                jump_sta = Game.Player.Character.CurrentVehicle.Position;

                Function.Call(Hash.SET_TIME_SCALE, 0.25f);
            }

            float speed = vehicle.Speed;
            // Clamping to 10 gives the vehicle a minimum launch speed and caps the pitch at about
            // 28.5 degrees.
            if(speed < 10f)
            {
                speed=10f;
            }
            Vector3 rotation = vehicle.Rotation;
            float pitch = 0f;
            double pitch_double;
            // pitch in degrees
            pitch_double = 81.1840f * Math.Pow(speed, -0.455000f);

            // The pitch falls as speed rises: at 10 m/s it is 81.184 / 10^0.455 ≈ 28.5; at 40 m/s it
            // is about 15.1.
            try
            {
                    pitch=Convert.ToSingle(pitch_double);
            }
            catch (System.OverflowException)
            {
                  GTA.UI.Notify("Overflow in double-to-float conversion.");
            }
	    vehicle.Rotation = new Vector3(rotation.X + pitch , rotation.Y , rotation.Z);
	    vehicle.Speed = speed;
	    vehicle.Rotation = new Vector3(rotation.X + 25f, rotation.Y, rotation.Z);
            
            // toggle boolean is_jumping
            is_jumping = true;
        }
    }
    public void onTick(object sender, EventArgs e)
    {

        if (is_jumping)
        {
	    // abort jump
            if ((DateTime.Now > jump_t) || ((!Game.Player.Character.LastVehicle.IsInAir)&&(DateTime.Now > jump_t_br)) )
            {
                // reset Camera and Timescale
                World.RenderingCamera = null;
                Function.Call((Hash)0xDCF0754AC3D6FD4E, false);
                Function.Call(Hash.SET_TIME_SCALE, 1.0f);
              
                jump_end = Game.Player.Character.LastVehicle.Position;

                // Ordering each coordinate pair as max and min makes every difference
                // non-negative; for start (0,0,0) and end (3,4,12), r is 5 and dist is 13.
                double xmax;
                double xmin;
                if(jump_sta.X>jump_end.X)
                {
                    xmax=jump_sta.X;
                    xmin=jump_end.X;
                }
                else
                {
                    xmax=jump_end.X;
                    xmin=jump_sta.X;
                }
                double ymax;
                double ymin;
                if(jump_sta.Y>jump_end.Y)
                {
                    ymax=jump_sta.Y;
                    ymin=jump_end.Y;
                }
                else
                {
                    ymax=jump_end.Y;
                    ymin=jump_sta.Y;
                }
                double zmax;
                double zmin;
                if(jump_sta.Z>jump_end.Z)
                {
                    zmax=jump_sta.Z;
                    zmin=jump_end.Z;
                }
		else
		{
                    zmax=jump_end.Z;
                    zmin=jump_sta.Z;
		}
		double x=xmax-xmin;
		double y=ymax-ymin;
		double r=Math.Sqrt(x*x+y*y);
		double dist=Math.Sqrt(r*r+(zmax-zmin)*(zmax-zmin));

                // Math.Round rounds halves to even, so 12.5 m shows as 12.
                GTA.UI.Notify("Distanz: " + Math.Round(dist) + " m");
                // toggle boolean is_jumping
                is_jumping = false;
            }
        }
    }
}
