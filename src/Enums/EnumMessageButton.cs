/*
 * Values are 0, 1, 2 and 4, so Yes, No and Cancel each use one distinct bit.
 */
namespace CYSAREX.ControlLib.Enums
{
    public enum EnumMessageButton { None, Yes, No, Cancel = 4 }
}
