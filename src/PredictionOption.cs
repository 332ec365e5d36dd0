/// <summary>
/// Cast from the number the prediction service sends, so the order must match the server's.
/// </summary>
public enum PredictionOption
{
    Null = 0,
    Tournamnet_Ended = 1,
    PredictionClosed = 2,
    CanPredict = 3,
    AlreadyPredict = 4
}
