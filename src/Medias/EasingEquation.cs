/*
 * Names easing curves by family and direction, with Linear as the default value 0. Only Circ also
 * has an OutIn variant.
 */
using System.Windows.Media.Animation;

namespace CYSAREX.ControlLib.Medias
{
    public enum EasingEquation { Linear, BackEaseIn, BackEaseOut, BackEaseInOut, BounceEaseIn, BounceEaseOut, BounceEaseInOut,
        CircEaseIn, CircEaseOut, CircEaseInOut, CircEaseOutIn, CubicEaseIn, CubicEaseOut, CubicEaseInOut, ElasticEaseIn, ElasticEaseOut, ElasticEaseInOut,
        ExpoEaseIn, ExpoEaseOut, ExpoEaseInOut,QuadEaseIn, QuadEaseOut, QuadEaseInOut,QuartEaseIn, QuartEaseOut, QuartEaseInOut,QuintEaseIn, QuintEaseOut, QuintEaseInOut,
       SineEaseIn, SineEaseOut, SineEaseInOut 
    };
}
