/*
 * Chooses which other dialogs to close: none, same type, other type, or all.
 */
namespace CYSAREX.ControlLib.Enums
{
    public enum EnumCloseOthers { None, SameTypeDialog, OtherTypeDialog, AllDialog }
}
