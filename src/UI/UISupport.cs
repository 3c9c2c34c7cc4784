/*
 * Base for the HUD and menu controllers. It fetches the shared InputController and
 * GameEventManager from BeanFactory and subscribes to scene load and destroy. On each scene load
 * it calls InitUI, InitStatus and UpdateUI, in that order. Subclasses look up scene objects in
 * InitUI, so later calls can use them. Subclasses add their own event listeners in their
 * constructors, which run after this one.
 */
using UnityEngine;
using Karting.Logic;
using Karting.Util;
using Karting.Render;
using Karting.Domain;

namespace Karting.UI
{
    public abstract class UISupport
    {
        private GameEventManager gameEventManager;

        private InputController inputController;

        public UISupport()
        {
            inputController = BeanFactory.GetBean<InputController>();
            gameEventManager = BeanFactory.GetBean<GameEventManager>();
            gameEventManager.AddListener(GameEvent.SCENE_LOAD, OnSceneLoad);
            gameEventManager.AddListener(GameEvent.SCENE_DESTROY, OnSceneDestroy);
        }

        protected virtual void OnSceneLoad(GameEvent gameEvent)
        {
            // InitUI must come first, because the UpdateUI overrides use the Transforms found
            // there.
            InitUI();
            InitStatus();
            UpdateUI();
        }

        protected virtual void OnSceneDestroy(GameEvent gameEvent)
        {
            DestroyUI();
        }

        protected virtual void InitUI(GameEvent gameEvent = null) {}
        protected virtual void InitStatus(GameEvent gameEvent = null) {}
        protected virtual void UpdateUI(GameEvent gameEvent = null) {}
        protected virtual void DestroyUI(GameEvent gameEvent = null) {}

        protected GameEventManager GetGameEventManager()
        {
            return gameEventManager;
        }

        protected InputController GetInputController()
        {
            return inputController;
        }

        /// <summary>
        /// Show and Hide only switch the GameObject's active flag, so the object keeps its state
        /// while hidden.
        /// </summary>
        protected void Show(Transform transform)
        {
            transform.gameObject.SetActive(true);
        }
        protected void Hide(Transform transform)
        {
            transform.gameObject.SetActive(false);
        }
    }
}
