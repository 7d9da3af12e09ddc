/// <summary>
/// Scene names as they are registered with the engine.
/// </summary>
public static class Scenes
{
    public const string level = "Griddle";
    public const string map = "Map";
    public const string mainMenu = "MainMenu";
    public const string miniGame = "MiniGame";
    public const string trophies = "Trophies";
    public const string tutorial = "Tutorial";
    public const string dialogue = "Dialogue";
    public const string loader = "Loader";
}
