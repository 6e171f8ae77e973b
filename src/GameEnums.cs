/// <summary>
/// Declares four game-wide enums whose values start at 0 and count up: game states, scenes, item
/// visual effects and play modes.
/// </summary>
public enum GAMESTATE
{
    MAINMENU_STATE,
    PLAYERSELECTION_STATE,
    LEVELSELECTION_STATE,
    GAMEPLAYSTART_STATE,
    GAMEPAUSE_STATE,
    GAMEFAIL_STATE,
    dGAMEWIN_STATE,
}

public enum GameScenes
{
    Splash,
    MainMenu,
    LevelSelection,
    PlayerSelection,
    GamePlay,
}

public enum ItemEffect
{
    Pulsing,
    Fade,
    None,
}

public enum MODE
{
    FreeMode,
    carrierMode,
}
