// Stand-in for the QuickTime type library's QTOLibrary event enums (not the real QuickTime).
namespace QTOLibrary
{
    /// <summary>
    /// Event classes named when adding an event listener.
    /// </summary>
    public enum QTEventClassesEnum
    {
        qtEventClassApplicationRequest = 1,
        qtEventClassStateChange = 2,
        qtEventClassTimeChange = 3,
        qtEventClassAudio = 4
    }

    /// <summary>
    /// Event ids; a movie raises only the ids added to its EventListeners.
    /// </summary>
    public enum QTEventIDsEnum
    {
        qtEventShowStatusStringRequest = 101,
        qtEventRateWillChange = 102,
        qtEventTimeWillChange = 103,
        qtEventAudioVolumeDidChange = 104
    }

    /// <summary>
    /// Parameters an event carries, read with QTEventObject.GetParam.
    /// </summary>
    public enum QTEventObjectParametersEnum
    {
        qtEventParamStatusString = 201,
        qtEventParamMovieRate = 202,
        qtEventParamMovieTime = 203,
        qtEventParamAudioVolume = 204
    }
}
