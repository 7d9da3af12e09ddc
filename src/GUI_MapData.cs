/*
 * Holds the map scene's window objects, sprites and hover colors in one place. The button,
 * level-tile and scrolling scripts all read them from here.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUI_MapData : MonoBehaviour
{
    public GameObject LevelSelect;
    public GameObject Options;
    public GameObject LockWorld;
    public GameObject LockPack;
    public GameObject LockLevel;
    public GameObject NoLifes;
    public GameObject Thanks;
    public GameObject Shop;
    public GameObject buttonPlay;

    [Header("Sprites")]
    public Sprite Open_pc;
    public Sprite Open_m;
    public Sprite Close;
    public Sprite LevelOpen;
    public Sprite LevelClose;
    public Sprite LevelStar;
    public Sprite LevelNonStar;
    public Sprite Transparent;

    [Header("Colors")]
    public Color normalColor;
    public Color hoveredColor;

    /// <summary>
    /// True while level select, any of the three lock windows, or options is active in the
    /// hierarchy. MapMove uses this to block dragging. NoLifes, Thanks and Shop are not checked.
    /// </summary>
    public bool fAnyWindowIsActive()
    {
        return LevelSelect.activeInHierarchy ||
            LockWorld.activeInHierarchy ||
            LockPack.activeInHierarchy ||
            LockLevel.activeInHierarchy ||
            Options.activeInHierarchy;
    }
}
