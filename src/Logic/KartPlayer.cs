/*
 * Drives the player's kart on each physics step. On FIXED_TICK, once the countdown is over, it
 * raycasts from the wheels to find ground contact, tilts the body toward the ground normal and
 * probes for walls, then sets the rigidbody's angular and linear velocity from the Bot's inputs
 * and tuning. The Rigidbody, wheel transforms and center-of-mass transform are read from the Bot's
 * attribute bag, so they must be attached before ticks arrive. Turbo and wall hits are TurboBuffs
 * whose factors scale top speed and acceleration. The last fully grounded pose is kept so Reset
 * can return the kart there.
 */
using System;
using System.Collections.Generic;
using Karting.Domain;
using Karting.Util;
using UnityEngine;
namespace Karting.Logic
{
    public class KartPlayer
    {
        private readonly float gravity = 9.8f;
        private readonly float downForceVelocity = 0.5f;
        private readonly float groundRaycastDist = 0.4f;
        private readonly float maxDownVelocity = 9.8f;
        /// <summary>
        /// Wall probes fan out straight ahead and 30 degrees to each side, rotated about world up.
        /// </summary>
        private readonly float[] collideCheckAngles = new[] { 0f, 30f, -30f };
        private readonly float collideCheckRayDist = 1.1f;
        private Bot kart;
        /// <summary>
        /// Both buffs are single reused instances, toggled on the Bot by reference. collideBuff
        /// lasts 1 s at 0.3 speed. turboBuff has no RemainTime, so it lasts until TurboOff.
        /// </summary>
        private TurboBuff turboBuff;
        private TurboBuff collideBuff;
        private bool driftDisabled;
        private LevelManager levelManager;
        private GameEventManager gameEventManager;

        public KartPlayer()
        {
            kart = new Bot();
            turboBuff = new TurboBuff();
            turboBuff.Factor = 1.5f;
            collideBuff = new TurboBuff();
            collideBuff.RemainTime = 1f;
            collideBuff.Factor = 0.3f;
            SettingManager settingManager = BeanFactory.GetBean<SettingManager>();
            // The drift setting is read only here, so later changes to it are not seen by this
            // instance.
            driftDisabled = settingManager.GetDriftDisabled();
            levelManager = BeanFactory.GetBean<LevelManager>();
            gameEventManager = BeanFactory.GetBean<GameEventManager>();
            gameEventManager.AddListener(GameEvent.FIXED_TICK, OnTick);
        }

        public Bot GetKart()
        {
            return kart;
        }

        public void Reset()
        {
            Debug.Log("reset");
            if (!levelManager.IsRunning())
            {
                return;
            }
            // default(Quaternion) is all zeros rather than identity, so this catches a kart that
            // has never stored a fully grounded pose.
            if (kart.ResetPosition == default(Vector3) || kart.ResetRotation == default(Quaternion))
            {
                Debug.Log("not reset position");
                return;
            }
            Rigidbody rigidbody = GetRigidbody();
            if (rigidbody == null)
            {
                Debug.Log("rigid body not init");
                return;
            }
            // Both the rigidbody and the Bot's cached pose and speeds are cleared; otherwise the
            // next tick would push the kart again with the stored MoveVelocity. Active buffs are
            // dropped too.
            rigidbody.position = kart.ResetPosition;
            rigidbody.rotation = kart.ResetRotation;
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            kart.MoveVelocity = 0f;
            kart.RotateVelocity = 0f;
            kart.DriftAngle = 0f;
            kart.Position = kart.ResetPosition;
            kart.Rotation = kart.ResetRotation;
            kart.RemoveBuff(turboBuff);
            kart.RemoveBuff(collideBuff);
        }

        public void TurboOn()
        {
            Debug.Log("turbo on");
            kart.AddBuff(turboBuff);
        }

        public void TurboOff()
        {
            Debug.Log("turbo off");
            kart.RemoveBuff(turboBuff);
        }

        private void OnTick(GameEvent gameEvent)
        {
            // FIXED_TICK carries the physics step's delta time as a float.
            var deltaTime = (float)gameEvent.Data;
            Rigidbody rigidbody = GetRigidbody();
            if (rigidbody == null)
            {
                Debug.Log("rigid body not init");
                return;
            }
            if (levelManager.GetStatus() == GameStatus.COUNT_DOWN)
            {
                return;
            }
            // Order matters: these wheel counts feed ModifyRotation, StoreResetPosition, DoRotate
            // and DoMove in this same tick.
            CheckGroundedWheels();
            ModifyRotation(rigidbody);
            var hasCollided = HasCollided(rigidbody);
            // While the collision slowdown is active, it is lifted only after its 1 s has passed
            // and no wall is still being touched. Otherwise a new hit broadcasts KART_COLLIDE once
            // and applies the slowdown.
            if (kart.ContainsBuff(collideBuff))
            {
                if (collideBuff.IsExpired() && !hasCollided)
                {
                    kart.RemoveBuff(collideBuff);
                }
            }
            else if (hasCollided)
            {
                Debug.Log("collided");
                gameEventManager.Broadcast(GameEvent.KART_COLLIDE, kart);
                kart.AddBuff(collideBuff);
            }
            var centerMass = kart.GetAttr("centerMass") as Transform;
            // The center of mass is recomputed every tick from a scene transform and converted
            // into the rigidbody's local space.
            rigidbody.centerOfMass = rigidbody.transform.InverseTransformPoint(centerMass.position);
            // This runs before DoRotate and DoMove refresh Rotation and Position, so the pose it
            // saves is the one cached on the previous tick.
            StoreResetPosition();
            DoRotate(rigidbody, deltaTime);
            DoMove(rigidbody, deltaTime);
            DoDrift(rigidbody, deltaTime);
        }

        private void StoreResetPosition()
        {
            // Only a pose with all four wheels on ground and none on a jump ramp is saved as a
            // respawn point.
            if (kart.GroundedWheels >= 4 && kart.JumpedWheels == 0)
            {
                kart.ResetPosition = kart.Position;
                kart.ResetRotation = kart.Rotation;
            }
        }

        private Rigidbody GetRigidbody()
        {
            return kart.GetAttr("rigidbody") as Rigidbody;
        }

        private bool HasCollided(Rigidbody rigidbody)
        {
            Vector3 position = rigidbody.transform.position;
            foreach (var angle in collideCheckAngles)
            {
                var direction = GetDirectionFromAngle(angle, Vector3.up, rigidbody.transform.forward);
                RaycastHit hitInfo;
                Physics.Raycast(position, direction, out hitInfo, collideCheckRayDist);
                // A hit counts only on track or ramp colliders whose normal has a dot product of
                // at most 0.2 with up, which means a surface tilted about 78 degrees or more.
                // Slopes and ramps are therefore not treated as walls.
                if (hitInfo.collider != null && IsGround(hitInfo.collider) && Vector3.Dot(hitInfo.normal, Vector3.up) <= 0.2f)
                {
                    return true;
                }
            }
            return false;
        }

        private Vector3 GetDirectionFromAngle(float degrees, Vector3 axis, Vector3 zerothDirection)
        {
            return Quaternion.AngleAxis(degrees, axis) * zerothDirection;
        }

        private void DoDrift(Rigidbody rigidbody, float deltaTime)
        {
            if (driftDisabled)
            {
                kart.DriftAngle = 0f;
                return;
            }
            if (kart.MoveVelocity <= 0f)
            {
                kart.DriftAngle = 0f;
                return;
            }
            // Drift scales with speed relative to turbo top speed, using turboBuff.Factor whether
            // or not turbo is active. Example: 12 out of 16 * 1.5 = 24 gives 0.5, so full steer
            // targets 30 degrees and approaches it at 22.5 degrees per second.
            float velocityFactor = kart.MoveVelocity / (kart.MaxMoveVelocity * turboBuff.Factor);
            float destAngle = kart.InputX * kart.MaxDriftAngle * velocityFactor;
            float dampingTime = kart.DriftAcceleration * deltaTime * velocityFactor;
            var angle = kart.DriftAngle;
            if (Mathf.Abs(destAngle) < Mathf.Abs(angle))
            {
                // While easing back toward a smaller angle, the stop rate replaces the drift rate,
                // per second like every other rate.
                dampingTime = kart.DriftStopAcceleration * deltaTime * velocityFactor;
            }
            // MoveTowardsAngle takes the shortest way around 360 degrees and does not overshoot
            // destAngle.
            kart.DriftAngle = Mathf.MoveTowardsAngle(angle, destAngle, dampingTime);
        }

        private void DoRotate(Rigidbody rigidbody, float deltaTime)
        {
            kart.Rotation = rigidbody.rotation;
            // Steering needs at least two grounded wheels; otherwise the rigidbody keeps whatever
            // spin it has.
            if (kart.GroundedWheels > 1)
            {
                kart.RotateVelocity = Towards(kart.RotateVelocity, kart.MaxRotateVelocity * kart.InputX, kart.MaxRotateVelocity, kart.RotateAcceleration, kart.RotateStopAcceleration, deltaTime);
                // Converts degrees per second into radians per second about the kart's own up
                // axis.
                var angularVelocity = (float)Math.PI * rigidbody.transform.up * kart.RotateVelocity / 180f;
                rigidbody.angularVelocity = angularVelocity;
            }
        }

        private void DoMove(Rigidbody rigidbody, float deltaTime)
        {
            kart.Position = rigidbody.position;
            if (kart.GroundedWheels > 0)
            {
                var turboFactor = kart.GetTurboFactor();
                var maxVelocity = kart.MaxMoveVelocity * turboFactor;
                // Acceleration grows with the square of the turbo factor: a 1.5 turbo gives 2 *
                // 2.25 = 4.5 toward a top speed of 24.
                var acceleration = kart.MoveAcceleration * Mathf.Pow(turboFactor, 2);
                if (kart.InputY > 0f)
                {
                    kart.MoveVelocity = Towards(kart.MoveVelocity, maxVelocity * kart.InputY, maxVelocity, acceleration, kart.MoveStopAcceleration, deltaTime);
                }
                else if (kart.InputY < 0f)
                {
                    // Reverse uses a negative target; for example, InputY of -1 aims at -8 using
                    // the backward acceleration.
                    kart.MoveVelocity = Towards(kart.MoveVelocity, kart.MaxMoveBackVelocity * kart.InputY, kart.MaxMoveBackVelocity, kart.MoveBackAcceleration, kart.MoveStopAcceleration, deltaTime);
                }
                else
                {
                    kart.MoveVelocity = Towards(kart.MoveVelocity, maxVelocity * 0f, maxVelocity, acceleration, kart.MoveStopAcceleration, deltaTime);
                }
                var velocity = rigidbody.transform.forward * kart.MoveVelocity;
                // A constant downward push keeps the kart pressed onto the track while it is
                // grounded.
                velocity.y -= downForceVelocity;
                rigidbody.velocity = velocity;
            }
            else
            {
                // When airborne, the horizontal velocity is kept and gravity is applied by hand,
                // with the fall speed capped at 9.8.
                var velocity = rigidbody.velocity;
                velocity.y -= gravity * deltaTime;
                velocity.y = Mathf.Max(velocity.y, -maxDownVelocity);
                rigidbody.velocity = velocity;
            }
        }

        private void ModifyRotation(Rigidbody rigidbody)
        {
            // Only when some wheels, but not all, are grounded and none is on a ramp is the body
            // snapped so that its up axis matches the ground normal.
            if (kart.JumpedWheels == 0 && kart.GroundedWheels < 4 && kart.GroundedWheels > 0)
            {
                var fromToRotation = Quaternion.FromToRotation(rigidbody.transform.up, kart.GroundNormal);
                rigidbody.transform.rotation = fromToRotation * rigidbody.transform.rotation;
            }
        }

        private float Towards(float current, float dest, float accel, float deltaTime)
        {
            return Mathf.MoveTowards(current, dest, accel * deltaTime);
        }

        private float Towards(float current, float dest, float max, float accel, float stopAccel, float deltaTime)
        {
            var accelRamp = GetAccelRamp(current, max);
            // The accelerating rate applies only when speeding up in the same direction; slowing,
            // stopping or reversing uses stopAccel. Example: current 10 toward 16 uses accel,
            // while current 10 toward -8 uses stopAccel.
            var rate = Mathf.Abs(dest) > Mathf.Abs(current) && dest * current > 0f ? accel : stopAccel;
            return Towards(current, dest, rate * accelRamp, deltaTime);
        }

        private float GetAccelRamp(float v, float max)
        {
            // The ramp multiplies the rate by 4 at rest, falling to 1 at max speed as the square
            // of the speed fraction rises. At half speed it is Lerp(4, 1, 0.25) = 3.25, and Lerp
            // clamps the ramp to 1 above max.
            var accelRamp = Mathf.Abs(v) / Mathf.Abs(max);
            return Mathf.Lerp(4f, 1f, accelRamp * accelRamp);
        }

        private void CheckGroundedWheels()
        {
            var wheels = kart.GetAttr("wheels") as IList<Transform>;
            int groundedCount = 0;
            int jumpedCount = 0;
            for (int i = 0; i < wheels.Count; i++)
            {
                RaycastHit hitInfo;
                Physics.Raycast(wheels[i].position, Vector3.down, out hitInfo, groundRaycastDist);
                if (hitInfo.collider != null)
                {
                    if (IsGround(hitInfo.collider))
                    {
                        groundedCount++;
                        // When several wheels touch ground, the last one in list order sets
                        // GroundNormal.
                        kart.GroundNormal = hitInfo.normal;
                        // Ramps also count as ground, so JumpedWheels never exceeds
                        // GroundedWheels.
                        if (IsJump(hitInfo.collider))
                        {
                            jumpedCount++;
                        }
                    }
                    else
                    {
                        Debug.Log("invalid collider : " + hitInfo.collider.name);
                    }
                }
            }
            kart.GroundedWheels = groundedCount;
            kart.JumpedWheels = jumpedCount;
        }

        private bool IsGround(Collider collider)
        {
            return IsJump(collider) || IsTrack(collider);
        }

        private bool IsJump(Collider collider)
        {
            if (collider == null)
            {
                return false;
            }
            return collider.name.StartsWith("JumpRamp");
        }

        private bool IsTrack(Collider collider)
        {
            if (collider == null)
            {
                return false;
            }
            return collider.name.StartsWith("ModularTrack") || collider.name.StartsWith("LaneDivider");
        }
    }
}
