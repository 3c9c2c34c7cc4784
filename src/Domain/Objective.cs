/*
 * A countable level goal. ObjectiveManager advances its progress on laps or pickups, matching
 * objectives by their Type string.
 */
namespace Karting.Domain
{
    public class Objective
    {
        public static readonly string TYPE_LAP = "lap";
        public static readonly string TYPE_PICKUP = "pickup";
        public string Type { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int TotalCount { get; set; }
        public int CurrentCount { get; set; }

        public void IncrementCurrentCount()
        {
            // Progress is capped at TotalCount, so laps or pickups beyond the goal are not
            // counted.
            if (CurrentCount >= TotalCount)
            {
                return;
            }
            CurrentCount++;
        }

        public bool HasAccomplish()
        {
            return CurrentCount >= TotalCount;
        }
    }
}
