/*
 * The four states a game can be in.
 */
namespace Karting.Domain
{
    public enum GameStatus
    {
        COUNT_DOWN,
        RUNNING,
        WIN,
        LOSE
    }
}
