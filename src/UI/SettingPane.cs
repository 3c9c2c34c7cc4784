/*
 * Runs the settings panel, which has a master volume slider, a choice between button and tilt
 * (gravity) steering, a drift-off switch, and a button that clears all PlayerPrefs. Each control
 * writes straight to SettingManager when it changes. Opening the panel first copies the stored
 * values into the controls, and closing it returns to the intro menu. The panel is wired once per
 * scene load and then hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Karting.Logic;
using Karting.Domain;
using Karting.Util;

namespace Karting.UI
{
    public class SettingPane : UISupport
    {
        Transform pane;

        private Slider masterVolumeSlider;
        private Toggle directionButton;
        private Toggle directionGravity;
        private Toggle driftDisabled;

        private SettingManager settingManager;

        public SettingPane() : base()
        {
            settingManager = BeanFactory.GetBean<SettingManager>();
            GetGameEventManager().AddListener(GameEvent.SHOW_SETTING, OnShow);
        }

        protected override void InitUI(GameEvent gameEvent = null)
        {
            Transform canvas = GameObject.Find("/Canvas").transform;
            pane = canvas.Find("SettingPane");
            pane.Find("CenterPane/CloseButton").GetComponent<Button>().onClick.AddListener(OnHide);
            masterVolumeSlider = pane.Find("CenterPane/VLayout/SoundControl/Slider").GetComponent<Slider>();
            masterVolumeSlider.onValueChanged.AddListener(delegate(float value) {
                settingManager.SetMasterVolume(value);
            });
            directionButton = pane.Find("CenterPane/VLayout/DirectionControl/Button").GetComponent<Toggle>();
            directionButton.onValueChanged.AddListener(delegate (bool value) {
                // Only the toggle that is being switched on writes a value, so the steering toggle
                // that is switched off does not overwrite the choice. 0 means button steering.
                if (value) settingManager.SetDirectionControl(0);
            });
            directionGravity = pane.Find("CenterPane/VLayout/DirectionControl/Gravity").GetComponent<Toggle>();
            directionGravity.onValueChanged.AddListener(delegate (bool value) {
                // 1 means tilt steering. KartJoystick reads this value when it is built.
                if (value) settingManager.SetDirectionControl(1);
            });
            driftDisabled = pane.Find("CenterPane/VLayout/DevControl/DriftDisabled").GetComponent<Toggle>();
            driftDisabled.onValueChanged.AddListener(delegate (bool value) {
                settingManager.SetDriftDisabled(value);
            });
            pane.Find("CenterPane/VLayout/DevControl/CleanCache").GetComponent<Button>().onClick.AddListener(()=> {
                // This deletes every saved PlayerPrefs key, not only the settings.
                PlayerPrefs.DeleteAll();
            });
  
            Hide(pane);
        }

        private void OnShow(GameEvent gameEvent = null)
        {
            // These assignments run the listeners above when a value differs, which writes the
            // same stored value back to SettingManager.
            masterVolumeSlider.value = settingManager.GetMasterVolume();
            directionButton.isOn = settingManager.GetDirectionControl() == 0;
            directionGravity.isOn = settingManager.GetDirectionControl() == 1;
            driftDisabled.isOn = settingManager.GetDriftDisabled();
            Show(pane);
        }

        private void OnHide()
        {
            Hide(pane);
            GetGameEventManager().Broadcast(GameEvent.SHOW_INTRO_MENU);
        }
    }
}
