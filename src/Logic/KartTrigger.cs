/*
 * Routes each trigger the kart enters to the per-scene ObjectiveManager by name prefix; a name
 * matching none of the three prefixes is ignored.
 */
using UnityEngine;
namespace Karting.Logic
{
    /// <summary>
    /// Hands the triggers that the kart enters to ObjectiveManager by their name.
    /// </summary>
    public class KartTrigger : MonoBehaviour
    {
        void OnTriggerEnter(Collider other)
        {
            // Fetched before any name check, so even an ignored trigger creates the manager if
            // none exists yet.
            ObjectiveManager objectiveManager = BeanFactory.GetBean<ObjectiveManager>();
            if (other.name.StartsWith("CheckPoint"))
            {
                objectiveManager.CheckPoint(other.name);
            }
            else if (other.name.StartsWith("Pickup"))
            {
                objectiveManager.Pickup(other.name);
            }
            else if (other.name.StartsWith("StartFinish"))
            {
                // Unlike the other two branches, no trigger name is passed on here.
                objectiveManager.StartFinish();
            }
        }
    }
}
