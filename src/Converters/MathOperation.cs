/*
 * Names the four basic arithmetic operations for converters to choose from.
 */
namespace CYSAREX.ControlLib.Converters
{
    public enum MathOperation
    {
        Add,
        Subtract,
        Multiply,
        Divide
    }
}
