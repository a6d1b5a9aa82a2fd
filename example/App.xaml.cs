using System.Windows;

namespace CYSAREX.ControlLib.Example
{
    public partial class App : Application
    {
    }
}
