/*
 * Tracks race progress for the current level. CheckPoint and Pickup record each trigger name once
 * until the per-lap sets are cleared. StartFinish adds a lap to lap objectives only if at least
 * the level's CheckPoints distinct checkpoints were recorded, then either wins the level or clears
 * both sets. The objectives are the shared LevelInfo instances, so progress is written into those
 * objects.
 */
using System.Collections.Generic;
using Karting.Domain;
using UnityEngine;
namespace Karting.Logic
{
    public class ObjectiveManager : IInitialize
    {
        private IList<Objective> objectives;
        private IList<string> checkPoints;
        private IList<string> pickups;
        private LevelManager levelManager;
        private GameEventManager gameEventManager;

        public ObjectiveManager()
        {
            checkPoints = new List<string>();
            pickups = new List<string>();
        }

        public void Initialize()
        {
            levelManager = BeanFactory.GetBean<LevelManager>();
            gameEventManager = BeanFactory.GetBean<GameEventManager>();
            // Requires a current level, because GetCurrentLevel() is dereferenced directly.
            objectives = levelManager.GetCurrentLevel().Objectives;
        }

        public IList<Objective> GetObjectives()
        {
            // The list is a copy, but the Objective objects inside it are shared, so changes to
            // their counts are visible to callers.
            return new List<Objective>(objectives);
        }

        public void StartFinish()
        {
            Debug.Log("start finish");
            if (!levelManager.IsRunning())
            {
                return;
            }
            if (objectives == null || objectives.Count == 0)
            {
                return;
            }
            // Example: with CheckPoints set to 3, three distinct names must have been recorded
            // since the last clear; with only two, no lap is counted and the sets are simply
            // reset.
            if (checkPoints.Count >= levelManager.GetCurrentLevel().CheckPoints)
            {
                foreach (Objective objective in objectives)
                {
                    if (Objective.TYPE_LAP.Equals(objective.Type))
                    {
                        objective.IncrementCurrentCount();
                    }
                }
                gameEventManager.Broadcast(GameEvent.LAP_COMPLETE);
            }
            // Clearing also forgets pickups, so the same pickup can count again on a later lap
            // until its objective reaches its cap.
            if (!IsAllAccomplish())
            {
                checkPoints.Clear();
                pickups.Clear();
            }
            else
            {
                levelManager.Accomplish();
            }
            gameEventManager.Broadcast(GameEvent.OBJECTIVE_CHANGE);
        }

        private bool IsAllAccomplish(string type = null)
        {
            if (objectives == null || objectives.Count == 0)
            {
                // An empty or missing objective list never counts as accomplished, so such a level
                // cannot be won through this check.
                return false;
            }
            foreach (Objective objective in objectives)
            {
                if (type == null || type.Equals(objective.Type))
                {
                    if (!objective.HasAccomplish())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public void CheckPoint(string name)
        {
            // Repeated triggers of the same checkpoint are ignored until StartFinish clears the
            // set.
            if (checkPoints.Contains(name))
            {
                return;
            }
            Debug.Log("checkpoint trigger : " + name);
            checkPoints.Add(name);
            gameEventManager.Broadcast(GameEvent.CHECK_POINT, name);
            gameEventManager.Broadcast(GameEvent.OBJECTIVE_CHANGE);
        }

        public void Pickup(string name)
        {
            if (pickups.Contains(name))
            {
                return;
            }
            Debug.Log("pickup trigger : " + name);
            pickups.Add(name);
            // Each new pickup advances every pickup objective by one.
            foreach (Objective objective in objectives)
            {
                if (Objective.TYPE_PICKUP.Equals(objective.Type))
                {
                    objective.IncrementCurrentCount();
                }
            }
            gameEventManager.Broadcast(GameEvent.PICKUP, name);
            gameEventManager.Broadcast(GameEvent.OBJECTIVE_CHANGE);
        }
    }
}
