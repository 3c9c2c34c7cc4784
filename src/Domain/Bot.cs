/*
 * Extends Agent with the kart's driving tuning, per-tick input, ground state and a list of active
 * buffs. Each fixed tick, KartPlayer writes the wheel counts and ground normal and reads the
 * inputs, limits and accelerations to integrate speed. Buffs are added and removed by reference,
 * and GetTurboFactor multiplies the factors of the live TurboBuffs while dropping expired ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Karting.Domain
{
    public class Bot : Agent
    {
        public BotStatus Status { get; set; }
        public float BodyRadius { get; set; }
        public float MaxMoveVelocity { get; set; }
        public float MoveAcceleration { get; set; }
        public float MaxMoveBackVelocity { get; set; }
        public float MoveBackAcceleration { get; set; }
        public float MoveStopAcceleration { get; set; }
        public float MaxRotateVelocity { get; set; }
        public float RotateAcceleration { get; set; }
        public float RotateStopAcceleration { get; set; }
        public float InputX { get; set; }
        public float InputY { get; set; }
        public int GroundedWheels { get; set; }
        public int JumpedWheels { get; set; }
        public Vector3 GroundNormal { get; set; }
        public Vector3 ResetPosition { get; set; }
        public Quaternion ResetRotation { get; set; }
        public float DriftAngle { get; set; }
        public float MaxDriftAngle { get; set; }
        public float DriftAcceleration { get; set; }
        public float DriftStopAcceleration { get; set; }
        public IList<BaseBuff> buffs;

        public Bot()
        {
            Status = BotStatus.NORMAL;
            BodyRadius = 0.5f;
            MaxMoveVelocity = 16f;
            MoveAcceleration = 2f;
            MaxMoveBackVelocity = 8f;
            MoveBackAcceleration = 4f;
            MoveStopAcceleration = 5f;
            // Rotation values are in degrees per second; KartPlayer converts RotateVelocity to
            // radians before giving it to the rigidbody.
            MaxRotateVelocity = 114f;
            RotateAcceleration = 270f;
            RotateStopAcceleration = 540f;
            DriftAngle = 0f;
            MaxDriftAngle = 60f;
            DriftAcceleration = 45f;
            DriftStopAcceleration = 135f;
            buffs = new List<BaseBuff>();
        }

        public float GetTurboFactor()
        {
            float turboFactor = 1f;
            // GetBuffs returns a new list, so calling RemoveBuff inside this loop does not change
            // the sequence being iterated. Example: a 1.5 turbo and a 0.3 collision buff together
            // give 1.5 * 0.3 = 0.45.
            foreach (TurboBuff turboBuff in this.GetBuffs<TurboBuff>())
            {
                if (turboBuff.RemainTime > 0f && Time.time - turboBuff.StartTime > turboBuff.RemainTime)
                {
                    RemoveBuff(turboBuff);
                    continue;
                }
                turboFactor *= turboBuff.Factor;
            }
            return turboFactor;
        }

        public void AddBuff(BaseBuff buff)
        {
            // Adding an instance that is already present is ignored, so its StartTime is not
            // restarted and its expiry is not extended.
            if (buffs.Contains(buff))
            {
                return;
            }
            buff.StartTime = Time.time;
            Debug.Log("add buff : bot=" + ID + ", buff=" + buff.GetType().Name);
            buffs.Add(buff);
        }

        public bool ContainsBuff(BaseBuff buff)
        {
            return buffs.Contains(buff);
        }

        public void RemoveBuff(BaseBuff buff)
        {
            if (!buffs.Contains(buff))
            {
                return;
            }
            Debug.Log("remove buff : bot=" + ID + ", buff=" + buff.GetType().Name);
            buffs.Remove(buff);
        }

        /// <summary>
        /// Filters by runtime type, so subclasses of T are included. The result is a snapshot and
        /// does not follow later buff changes.
        /// </summary>
        public IList<T> GetBuffs<T>() where T : BaseBuff
        {
            IList<T> subBuffs = new List<T>();
            foreach (BaseBuff buff in buffs)
            {
                if (buff is T bb)
                {
                    subBuffs.Add(bb);
                }
            }
            return subBuffs;
        }
    }
}
