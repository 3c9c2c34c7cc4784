/*
 * Level description loaded from the Levels JSON resource. BestScore is filled from player prefs,
 * where -1 means no time has been recorded.
 */
using System.Collections.Generic;
namespace Karting.Domain
{
    public class LevelInfo
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public float TotalTime { get; set; }
        public int CheckPoints { get; set; }
        public float BestScore { get; set; }
        public List<Objective> Objectives { get; set; }
    }
}
