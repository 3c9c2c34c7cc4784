/*
 * Timed modifiers attached to a Bot. Bot.AddBuff stamps StartTime when the buff is added.
 */
using UnityEngine;
namespace Karting.Domain
{
    public class BaseBuff
    {
        public float StartTime { get; set; }
        public float RemainTime { get; set; }
        public string OwnerId { get; set; }

        public bool IsExpired() 
        {
            // A RemainTime of zero or less means the buff never expires on its own.
            return RemainTime > 0f && Time.time - StartTime > RemainTime;
        }
    }

    public class SlowBuff : BaseBuff
    {
        public float Factor { get; set; }
    }

    public class TurboBuff : BaseBuff
    {
        public float Factor { get; set; }
    }
}
