/*
 * Drives the kart of Level1 through the engine host and checks its speed, turbo, braking, steering
 * by buttons, axis and tilt, slowing at a wall, reset and drift. Each test but one starts through
 * Race, which clears the game and writes the DirectionControl and driftDisabled preferences before
 * the level starts; the reset test on an early race calls Game.Start directly. Time then moves by
 * EngineHost.Run or by Game.Do scripts of press, release, click, axis, tilt, touch and wait steps.
 * Results are read from the Bot that KartPlayer hands out and from the Rigidbody on the object
 * named Kart.
 */
using Karting.Domain;
using Karting.Example;
using Karting.Logic;
using UnityEngine;
using Xunit;

namespace Karting.Tests
{
    /// <summary>
    /// Job 7, driving, and the branches it rests on.
    /// </summary>
    public class DrivingTests
    {
        /// <summary>
        /// Both properties are looked up on every read, so after a second Race in the same test
        /// they give the new game's kart.
        /// </summary>
        private static Bot Kart => Game.Bean<KartPlayer>().GetKart();
        private static Rigidbody Body => EngineHost.Lookup("Kart").GetComponent<Rigidbody>();

        /// <summary>
        /// The 4 extra seconds run ahead of the asked time, so Race(2f) leaves the game at host
        /// time 6 s.
        /// </summary>
        private static void Race(float seconds, int directionControl = 0, int driftDisabled = 0)
        {
            Game.Clear();
            PlayerPrefs.SetInt("DirectionControl", directionControl);
            PlayerPrefs.SetInt("driftDisabled", driftDisabled);
            KartingHost.Start("Level1");
            EngineHost.Run(4f + seconds);
        }

        [Fact]
        public void FullThrottleByDefaultTurboWhileHeldAndBrake()
        {
            Race(2f);
            // With no input for 2 s, the speed must fall between 10 and 16, with the kart flat on
            // y = 0.
            Assert.InRange(Kart.MoveVelocity, 10f, 16f);
            Assert.Equal(0f, Body.position.y);
            Game.Do("press " + Game.HUD + "TurboButton", "wait 1");
            // 16 is the top of the plain range above, so turbo must push the speed past it.
            Assert.True(Kart.MoveVelocity > 16f);
            float turbo = Kart.MoveVelocity;
            Game.Do("release " + Game.HUD + "TurboButton", "press " + Game.HUD + "BrakingButton", "wait 0.5");
            // Half a second of braking must shed more than 2 from the turbo speed, and InputY must
            // read 0 while the brake is held and 1 again 0.1 s after release.
            Assert.True(Kart.MoveVelocity < turbo - 2f);
            Assert.Equal(0f, Kart.InputY);
            Game.Do("release " + Game.HUD + "BrakingButton", "wait 0.1");
            Assert.Equal(1f, Kart.InputY);
        }

        [Fact]
        public void SteersByButtonsAndAxis()
        {
            Race(1f);
            Game.Do("press " + Game.HUD + "Joystick/Right", "wait 0.3");
            // A forward.x above 0.2 after 0.3 s of the Right button, then below -0.2 after 0.6 s
            // of axis -1: the longer time lets the heading swing back past straight and on to the
            // other side.
            Assert.True(Body.transform.forward.x > 0.2f);
            Game.Do("release " + Game.HUD + "Joystick/Right", "axis Horizontal -1", "wait 0.6");
            Assert.True(Body.transform.forward.x < -0.2f);
        }

        [Fact]
        public void SteersByTiltWithDirectionControlOne()
        {
            Race(0.5f, directionControl: 1);
            // With DirectionControl 1, the joystick must be hidden, and a tilt of 0.4 must leave
            // InputX at 0 until touch is on; then InputX must read 1 to three decimals.
            Assert.False(Game.Active(Game.HUD + "Joystick"));
            Game.Do("tilt 0.4", "wait 0.1");
            Assert.Equal(0f, Kart.InputX);
            Game.Do("touch on", "wait 0.1");
            Assert.Equal(1f, Kart.InputX, 3);
        }

        [Fact]
        public void WallSlowsTheKartWhileItTouches()
        {
            Race(0f);
            int collisions = 0;
            Game.Bean<GameEventManager>().AddListener(GameEvent.KART_COLLIDE, gameEvent => collisions++);
            // Steps in 0.02 s slices until the first collision event, with the scene name and a 20
            // s clock as guards so the loop ends even if no collision comes.
            while (collisions == 0 && Game.Scene == "Level1" && Time.time < 20f)
            {
                EngineHost.Run(0.02f);
            }
            // The loop stops right after the first event, so exactly one is expected.
            Assert.Equal(1, collisions);
            float speed = Kart.MoveVelocity;
            // The stand-in has no collision response: the kart is held against the wall, as Unity's would be.
            for (int i = 0; i < 75; i++)
            {
                // 75 steps of 0.02 s keep the kart 0.5 short of WallZ, with y pinned to 0, for 1.5
                // s in all.
                Body.position = new Vector3(Body.position.x, 0f, LevelLayout.WallZ - 0.5f);
                EngineHost.Run(0.02f);
            }
            // While touching, the turbo factor must be 0.3 and the speed more than 5 below its
            // value at first contact; after 1.5 s free, the kart must be over 1 beyond WallZ with
            // the factor back at 1.
            Assert.Equal(0.3f, Kart.GetTurboFactor(), 3);
            Assert.True(Kart.MoveVelocity < speed - 5f);
            EngineHost.Run(1.5f);
            Assert.True(Body.position.z > LevelLayout.WallZ + 1f);
            Assert.Equal(1f, Kart.GetTurboFactor());
        }

        [Fact]
        public void ResetPutsTheKartBackOnItsLastPoseWithAllWheelsDown()
        {
            Race(2f);
            Vector3 grounded = Body.position;
            // Moves the kart away and 5 up from where it stood at 6 s and runs 0.1 s there; the
            // reset must bring it back to within 1 behind the grounded z, on y = 0 and at rest.
            Body.position = new Vector3(30f, 5f, 10f);
            EngineHost.Run(0.1f);
            Game.Do("click " + Game.HUD + "ResetButton");
            Assert.InRange(Body.position.z, grounded.z - 1f, grounded.z);
            Assert.Equal(0f, Body.position.y);
            Assert.Equal(Vector3.zero, Body.velocity);
        }

        [Fact]
        public void ResetDoesNothingBeforeTheRaceOrBeforeAGroundedPose()
        {
            // A click before the race must leave y at 10; after 4.02 s, with no grounded pose
            // since the kart was raised, a second click must leave the position as it was.
            Game.Start("Level1");
            Body.position = new Vector3(0f, 10f, 0f);
            Game.Do("click " + Game.HUD + "ResetButton");
            Assert.Equal(10f, Body.position.y);
            EngineHost.Run(4.02f);
            Vector3 falling = Body.position;
            Game.Do("click " + Game.HUD + "ResetButton");
            Assert.Equal(falling, Body.position);
        }

        [Fact]
        public void DriftBuildsWhileSteeringAndEasesBackOverSeveralTicks()
        {
            Race(2f);
            Game.Do("axis Horizontal 1", "wait 0.5");
            // Half a second of full right axis must build a drift above 10; 0.1 s after letting
            // go, the drift must lie between 1 and that peak, so it eases back rather than
            // dropping at once, and it must reach exactly 0 within 2 s more.
            float drift = Kart.DriftAngle;
            Assert.True(drift > 10f);
            Game.Do("axis Horizontal 0", "wait 0.1");
            Assert.InRange(Kart.DriftAngle, 1f, drift);
            Game.Do("wait 2");
            Assert.Equal(0f, Kart.DriftAngle);

            // A second race in the same test with driftDisabled 1: the same steering must build no
            // drift at all.
            Race(2f, driftDisabled: 1);
            Game.Do("axis Horizontal 1", "wait 0.5");
            Assert.Equal(0f, Kart.DriftAngle);
        }
    }
}
