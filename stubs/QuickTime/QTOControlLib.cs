// Stand-in for the QuickTime control type library's QTOControlLib enums (not the real QuickTime).
namespace QTOControlLib
{
    /// <summary>
    /// How a movie is sized in the control. The stand-in draws nothing, so it is only kept.
    /// </summary>
    public enum QTSizingModeEnum
    {
        qtMovieFitsControl = 1
    }
}
