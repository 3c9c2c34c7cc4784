/*
 * Owns the level list and the game status. Initialize loads level data and saved best times,
 * matches an active scene named "Level" plus an ID to an entry, and schedules the switch from
 * COUNT_DOWN to RUNNING 4 seconds later. Timeout and Accomplish end the race as LOSE or WIN, and
 * each status change is broadcast as GAME_STATUS_CHANGE. Scene changes go through LoadScene, which
 * restores the normal time scale.
 */
using System.Collections.Generic;
using Karting.Domain;
using Karting.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace Karting.Logic
{
    public class LevelManager : IInitialize
    {
        private static readonly string bestScoreKey = "bestScore";
        private GameStatus Status;
        private LevelInfo currentLevel;
        private IList<LevelInfo> levelInfos;
        private GameEventManager gameEventManager;

        public LevelManager()
        {
            Status = GameStatus.COUNT_DOWN;
        }

        public void Initialize()
        {
            gameEventManager = BeanFactory.GetBean<GameEventManager>();
            LoadLevelInfos();
            InitCurrentLevel();
            if (currentLevel != null)
            {
                // Without a matched level, the status stays COUNT_DOWN, so IsRunning is false in
                // that scene.
                BeanFactory.GetBean<GameTimer>().AddCallback(CountDownComplete, 4f);
            }
        }

        public bool IsRunning()
        {
            return Status == GameStatus.RUNNING;
        }

        public GameStatus GetStatus()
        {
            return Status;
        }

        private void CountDownComplete()
        {
            Status = GameStatus.RUNNING;
            gameEventManager.Broadcast(GameEvent.GAME_STATUS_CHANGE, Status);
        }

        private void LoadLevelInfos()
        {
            levelInfos = JsonUtils.FromResource<List<LevelInfo>>("Levels");
            foreach (LevelInfo levelInfo in levelInfos)
            {
                // The prefs key is "bestScore" followed by the level ID, and -1 is returned when
                // nothing has been saved.
                levelInfo.BestScore = PlayerPrefs.GetFloat(bestScoreKey + levelInfo.ID, -1f);
            }
        }

        private void InitCurrentLevel()
        {
            string scene = SceneManager.GetActiveScene().name;
            if (!scene.StartsWith("Level"))
            {
                return;
            }
            // Example: scene "Level2" yields the level ID "2", which is compared with each entry's
            // ID string.
            string levelId = scene.Substring("Level".Length);
            foreach (LevelInfo levelInfo in levelInfos)
            {
                if (levelInfo.ID == levelId)
                {
                    currentLevel = levelInfo;
                    Debug.Log("current level : id=" + levelId + ", name=" + levelInfo.Name);
                    return;
                }
            }
            // An unlisted scene whose name contains Test gets a level built on the spot, with no
            // objectives and TotalTime and CheckPoints left at 0.
            if (scene.Contains("Test"))
            {
                currentLevel = new LevelInfo();
                currentLevel.ID = scene;
                currentLevel.Name = scene;
                currentLevel.Objectives = new List<Objective>();
            }
        }

        public void LoadLevel(string levelId)
        {
            LoadScene("Level" + levelId);
        }

        public void Timeout()
        {
            Status = GameStatus.LOSE;
            gameEventManager.Broadcast(GameEvent.GAME_STATUS_CHANGE, Status);
            gameEventManager.Broadcast(GameEvent.GAME_LOSE);
        }

        public void Accomplish()
        {
            Status = GameStatus.WIN;
            SaveScore();
            gameEventManager.Broadcast(GameEvent.GAME_STATUS_CHANGE, Status);
            gameEventManager.Broadcast(GameEvent.GAME_WIN);
        }

        private void SaveScore()
        {
            var time = BeanFactory.GetBean<TimeManager>().GetTime();
            // A lower time is better. A BestScore of 0 or less, including the -1 default, is
            // always replaced.
            if (currentLevel.BestScore <= 0f || time < currentLevel.BestScore)
            {
                currentLevel.BestScore = time;
                PlayerPrefs.SetFloat(bestScoreKey + currentLevel.ID, time);
            }
        }

        public void MainMenu()
        {
            LoadScene("IntroMenu");
        }

        public void Pause()
        {
            // A timeScale of 0 also stops Time.time, so buff timers do not advance while the game
            // is paused.
            Time.timeScale = 0f;
            gameEventManager.Broadcast(GameEvent.GAME_PAUSE);
        }

        public void Resume()
        {
            Time.timeScale = 1f;
            gameEventManager.Broadcast(GameEvent.GAME_RESUME);
        }

        public void Reset()
        {
            LoadScene(SceneManager.GetActiveScene().name);
        }

        public void Next()
        {
            int index = levelInfos.IndexOf(currentLevel);
            // The last level in list order has no successor, so Next only logs a warning there.
            if (index >= levelInfos.Count - 1)
            {
                Debug.LogWarning("is last level : " + currentLevel.Name);
                return;
            }
            LoadLevel(levelInfos[index + 1].ID);
        }

        public LevelInfo GetCurrentLevel()
        {
            return currentLevel;
        }

        public IList<LevelInfo> GetLevels()
        {
            return levelInfos;
        }

        private void LoadScene(string name)
        {
            // Restores timeScale; otherwise a scene loaded while paused would start with time
            // stopped.
            Time.timeScale = 1f;
            SceneManager.LoadSceneAsync(name);
        }
    }
}
