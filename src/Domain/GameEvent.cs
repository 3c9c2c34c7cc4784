/*
 * Defines the string names of the events passed through GameEventManager, and an immutable event
 * object that carries one of those names and an optional payload.
 */
namespace Karting.Domain
{
    public class GameEvent
    {
        /// <summary>
        /// TICK and FIXED_TICK carry the step's delta time as a boxed float in Data, and listeners
        /// cast it directly.
        /// </summary>
        public static readonly string TICK = "tick";
        public static readonly string FIXED_TICK = "fixed_tick";
        public static readonly string BOT_ADD = "bot_add";
        public static readonly string BOT_REMOVE = "bot_remove";
        /// <summary>
        /// KART_COLLIDE carries the colliding Bot as its data.
        /// </summary>
        public static readonly string KART_COLLIDE = "kart_collide";
        public static readonly string SCENE_LOAD = "scene_load";
        public static readonly string SCENE_DESTROY = "scene_destroy";
        public static readonly string GAME_PAUSE = "game_pause";
        public static readonly string GAME_RESUME = "game_resume";
        /// <summary>
        /// GAME_STATUS_CHANGE carries the new GameStatus value.
        /// </summary>
        public static readonly string GAME_STATUS_CHANGE = "game_status_change";
        public static readonly string LAP_COMPLETE = "lap_complete";
        public static readonly string GAME_WIN = "game_win";
        public static readonly string GAME_LOSE = "game_lose";
        public static readonly string OBJECTIVE_CHANGE = "objective_change";
        /// <summary>
        /// CHECK_POINT and PICKUP carry the trigger's name string.
        /// </summary>
        public static readonly string CHECK_POINT = "check_point";
        public static readonly string PICKUP = "pickup";
        public static readonly string SHOW_INTRO_MENU = "show_intro_memu";
        public static readonly string SHOW_LEVEL_SELECT = "show_level_select";
        public static readonly string SHOW_SETTING = "show_setting";
        public static readonly string SHOW_GUIDE = "show_guide";
        public static readonly string AD_FINISH = "ad_finish";
        public string Type { get; }
        public object Data { get; }

        public GameEvent(string type)
        {
            Type = type;
            Data = null;
        }

        public GameEvent(string type, object data)
        {
            Type = type;
            Data = data;
        }
    }
}
