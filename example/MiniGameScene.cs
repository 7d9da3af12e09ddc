/*
 * Builds the memory card scene on a Stage root. Six card objects under a Prefabs holder go to a
 * MiniGame_Controller, together with the grid layout, the trophy popup and the level music. A
 * pause controller gets its three windows, the rules panel and two rule text keys. Options is
 * added with no shop, map buttons, level menu or loader bar.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class SceneBuilders
{
    /// <summary>The memory game: six pairs of cards dealt face down, its pause menu and rules.</summary>
    static void MiniGame()
    {
        GameObject canvas;
        ShadowController shadow;
        GameObject root = Stage("MiniGame", out canvas, out shadow);
        GameObject prefabs = Build.Obj("Prefabs", root, false);

        Trophies_GUI popup = TrophyPopup(canvas);
        MiniGame_Controller game = Build.Obj("Table", root).Add<MiniGame_Controller>();
        game.CardPrefab = Build.Many(6, i => Card(prefabs, i));
        // Four per line by three per column gives 12 places, one for each card of six pairs.
        game.cardPerLine = 4;
        game.cardPerColum = 3;
        game.startPos = new Vector2(-3, 2);
        game.step = new Vector2(2, -2);
        game.finishTime = 1;
        game.TGUI = popup;
        game.MainTeme = Music<Audio_GriddleMusick>(root, "level_theme");

        MiniGame_MenuPause pause = Build.Ui("PauseControl", canvas).Add<MiniGame_MenuPause>();
        pause.menu = Build.Text("PauseMenu", canvas, "Pause", false).gameObject;
        pause.replay = Build.Text("ReplayWindow", canvas, "Deal again?", false).gameObject;
        pause.toMap = Build.Text("ToMapWindow", canvas, "Leave for the map?", false).gameObject;
        pause.rules = Build.Ui("Rules", canvas, false);
        pause.rulesText = Build.Text("Text", pause.rules);
        // The rules panel uses these localization keys rather than fixed strings.
        pause.defaultTextKey = "minigame_txt_rules";
        pause.finishTextKey = "minigame_txt_rules_last";
        Options(canvas, shadow, null, null, null, null, null);
        Build.Done(root);
    }

    /// <summary>A card: its back, its face, and the collider that takes the click.</summary>
    static GameObject Card(GameObject holder, int number)
    {
        // Card number 2 becomes Card3, with back card_back and a Face child showing card_face3.
        GameObject go = Picture(holder, "Card" + (number + 1), "card_back");
        Picture(go, "Face", "card_face" + (number + 1));
        MiniGame_Card card = go.Add<MiniGame_Card>();
        card.Number = number;
        card.Speed = 540;
        card.Click = go.Add<BoxCollider>();
        // The box is thin on z and covers 1.5 by 1.5 units of the card.
        card.Click.size = new Vector3(1.5f, 1.5f, 0.1f);
        return go;
    }
}
