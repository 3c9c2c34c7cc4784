/*
 * Bot status values; NORMAL is the one member.
 */
namespace Karting.Domain
{
    public enum BotStatus
    {
        NORMAL
    }
}
