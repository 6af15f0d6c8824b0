/*
 * Gives a dump operation one of two outcomes: OK or ERROR.
 */
namespace UniLua
{
    public enum DumpStatus { OK, ERROR }
}
