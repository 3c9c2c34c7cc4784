/*
 * Keeps the HUD objective list in step with ObjectiveManager. Each time an objective changes, and
 * on scene load, it adds or removes toast prefabs under the objectives rectangle until there is
 * exactly one per objective. It then fills each toast with a title, a description and a
 * current/total counter. Children are matched to objectives by index, so toasts are reused rather
 * than rebuilt.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using Karting.Util;
using Karting.Logic;
using Karting.Domain;
using Karting.Render;


namespace Karting.UI
{
    public class ObjectivePane : UISupport
    {
        private Transform pane;
        private PrefabFactory prefabFactory;

        private ObjectiveManager objectiveManager;

        public ObjectivePane() : base()
        {
            prefabFactory = BeanFactory.GetBean<PrefabFactory>();
            objectiveManager = BeanFactory.GetBean<ObjectiveManager>();
            GetGameEventManager().AddListener(GameEvent.OBJECTIVE_CHANGE, UpdateUI);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            pane = GameObject.Find("/GameManager/GameHUD/HUD/ObjectivesRect").transform;
        }

        protected override void UpdateUI(GameEvent gameEvent = null)
        {
            base.UpdateUI(gameEvent);
            IList<Objective> objectives = objectiveManager.GetObjectives();
            // The list grows to match. With 2 toasts and 3 objectives, one prefab is added.
            while (pane.childCount < objectives.Count)
            {
                Object.Instantiate(prefabFactory.GetPrefab("Prefabs/UI/ObjectiveToastPrimary"), pane.transform);
            }
            for (var i = 0; i < objectives.Count; i++)
            {
                UpdateUI(pane.GetChild(i), objectives[i]);
            }
            // The list shrinks from the end. With 5 toasts and 3 objectives, the last 2 are
            // removed.
            while (pane.childCount > objectives.Count)
            {
                Transform child = pane.GetChild(pane.childCount - 1);
                // Destroy only takes effect at the end of the frame, so the child is detached
                // first. Otherwise childCount would never drop and this loop would not end.
                child.parent = null;
                Object.Destroy(child.gameObject);
            }
        }

        private void UpdateUI(Transform item, Objective objective)
        {
            item.Find("BackgroundImageTitle/TitleText (TMP)").GetComponent<TextMeshProUGUI>().text = objective.Title;
            item.Find("BackgroundImageSubTitle/DesciptonText (TMP)").GetComponent<TextMeshProUGUI>().text = objective.Description;
            // The counter reads current over total, for example "2/5".
            item.Find("BackgroundImageSubTitle/CounterText (TMP)").GetComponent<TextMeshProUGUI>().text = objective.CurrentCount + "/" + objective.TotalCount;
        }
    }
}
