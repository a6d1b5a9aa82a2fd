/*
 * Names the icon shown beside a message, valued 0 through 5 in declared order.
 */
namespace CYSAREX.ControlLib.Enums
{
    public enum EnumMessageImage { None, OK, Error, Question, Warning, Information }
}
