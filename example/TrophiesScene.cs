/*
 * Builds the trophy room scene: a stage with a hidden prefab holder and a TrophiesRoom. The room
 * gets a tile template and a tooltip template, both built into that holder, along with its grid,
 * page and pagination settings, the paging buttons, a swipe area and the options window.
 * TrophyTile and TrophyTooltip return the objects that the room's trophie and toltipObj fields
 * hold.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>The trophy room: the trophies on pages, each with its tooltip.</summary>
    static void Trophies()
    {
        GameObject canvas;
        ShadowController shadow;
        GameObject root = Stage("Trophies", out canvas, out shadow);
        GameObject prefabs = Build.Obj("Prefabs", root, false);

        TrophiesRoom room = Build.Ui("Room", canvas).Add<TrophiesRoom>();
        room.pages = (RectTransform)Build.Ui("Pages", canvas).transform;
        room.toltip = (RectTransform)Build.Ui("Tooltips", canvas).transform;
        room.trophie = TrophyTile(prefabs);
        room.toltipObj = TrophyTooltip(prefabs);
        // Tile and tooltip share the step (200, -200), and their bases differ only by 80 in y.
        room.trophieBasePos = new Vector2(-300, 100);
        room.trophieStep = new Vector2(200, -200);
        room.lockedTrophie = Build.Sprite("trophy_locked");
        room.toltipBasePos = new Vector2(-300, 20);
        room.toltipStep = new Vector2(200, -200);
        // Four per line times two per column makes eight trophies a page, and the three pagination
        // dots match maxPage 3.
        room.trophiesPerLine = 4;
        room.trophiesPerColum = 2;
        room.maxPage = 3;
        room.pageStep = new Vector2(1000, 0);
        room.scrollTime = 0.3f;
        room.paginations = Build.Many(3, i => Dot(canvas, i));
        room.paginationsStart = new Vector2(0, -300);
        room.paginationsSize = 30;
        room.paginationsLength = 300;
        room.paginationsOn = Build.Sprite("dot_on");
        room.paginationsOff = Build.Sprite("dot_off");
        room.btnPrevious = Build.StateButton("Previous", canvas);
        room.btnNext = Build.StateButton("Next", canvas);
        Build.Button("MenuButton", canvas);
        Build.Ui("Swipe", canvas).Add<Swipe>().TR = room;
        Options(canvas, shadow, null, null, null, null, null);
        Build.Done(root);
    }

    /// <summary>A trophy of the room: its picture and name; the pointer on it shows its tooltip.</summary>
    static GameObject TrophyTile(GameObject holder)
    {
        GameObject go = Build.Ui("Trophy", holder);
        // The collider gives the tile a physics shape for pointer hits. The glow below starts
        // hidden and gets its own Animator, with the state name TrophyGlow.
        go.Add<BoxCollider2D>();
        TrophieObj tile = go.Add<TrophieObj>();
        tile.rect = (RectTransform)go.transform;
        tile.icon = Build.Image("Picture", go);
        tile.header = Build.Text("Name", go);
        TrophiesToltip tip = go.Add<TrophiesToltip>();
        tip.clipObj = Build.Image("Glow", go, "trophy_glow", false).gameObject;
        tip.clip = tip.clipObj.Add<Animator>();
        tip.nameState = "TrophyGlow";
        tile.TT = tip;
        return go;
    }

    /// <summary>A trophy's tooltip: its description and reward, hidden until the pointer comes.</summary>
    static GameObject TrophyTooltip(GameObject holder)
    {
        Image back = Build.Image("Tooltip", holder, "tooltip");
        // The back image and both texts start disabled, so nothing of the tooltip draws until
        // something enables them.
        back.enabled = false;
        GameObject go = back.gameObject;
        TrophieObj tip = go.Add<TrophieObj>();
        tip.rect = (RectTransform)go.transform;
        tip.UIS = go.Add<UIShowHide>();
        GameObject texts = Build.Ui("Texts", go);
        tip.UITS = texts.Add<UITextShowHide>();
        // Field and object names cross here: header holds the text named Description, and
        // description holds the one named Reward.
        tip.header = Build.Text("Description", texts);
        tip.description = Build.Text("Reward", texts);
        tip.header.enabled = tip.description.enabled = false;
        return go;
    }
}
