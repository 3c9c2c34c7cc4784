/*
 * Schedules a single callback through the shared GameTimer that loads the intro menu scene via
 * LevelManager two seconds after initialization.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Karting.Util;
namespace Karting.Logic
{
    public class SplashManager : IInitialize
    {
        public SplashManager()
        {
        }

        public virtual void Initialize()
        {
            LevelManager levelManager = BeanFactory.GetBean<LevelManager>();
            BeanFactory.GetBean<GameTimer>().AddCallback(()=>{levelManager.MainMenu();}, 2f);
        }
    }
}
