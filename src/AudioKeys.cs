/// <summary>
/// Sound names; each is the name of a clip in AudioManager.clips.
/// </summary>
public static class AudioKeys
{
    /// <summary>
    /// AudioManager.fPlaySound matches a key against each clip's name exactly and plays the first
    /// match. A key with no clip of that exact spelling, booskerBuble included, plays nothing.
    /// </summary>
    public const string click = "click";
    public const string slider = "slider";
    public const string levelWin = "levelWin";
    public const string levelTransform = "levelTransform";
    public const string star = "star";
    public const string fullbonus = "fullbonus";
    public const string livesNo = "livesNo";
    public const string trophies = "trophies";
    public const string errors = "errors";
    public const string hintFly = "hintFly";
    public const string coinFly = "coinFly";
    public const string card = "card";
    public const string items = "items";
    public const string boosterBlick = "boosterBlick";
    public const string booskerBuble = "booskerBuble";
}
