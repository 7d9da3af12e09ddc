/*
 * Plays the memory card scene reached from pack 1's first level and checks the cards, the
 * controller's count and the profile. Cards are the active live objects that carry MiniGame_Card.
 * Turn aims Host.pointer at one card, clicks it and waits a second for the flip to end, so tests
 * turn cards one at a time. The rules window opens paused on the first play, so most tests close
 * it with fShowRules false before clicking cards.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The memory-card mini game.</summary>
public class MiniGameTests
{
    /// <summary>
    /// The array is rebuilt on each call, so it picks up a new deal after fReplay.
    /// </summary>
    static GameObject[] Cards() { return Host.Live().Where(go => go.activeInHierarchy && go.GetComponent<MiniGame_Card>() != null).ToArray(); }

    static void ToMiniGame()
    {
        Play.ToMap();
        // Opening pack 1's first level leads to the mini game, as the map tests also expect.
        LVL.gate.LevelOpen[1, 0] = true;
        Play.Do("call GUI_Map_Buttons.fLevelSelect 1", "call GUI_Map_Buttons.fLoadLevel 0", "wait 2");
    }

    static void Turn(GameObject card)
    {
        // Setting Host.pointer puts the pointer over the card without a move command.
        Host.pointer = card;
        Play.Do("press 0", "release 0", "wait 1");
    }

    [Fact]
    public void The_cards_are_dealt_face_down_in_pairs_at_free_places_with_the_rules_on_first_play()
    {
        ToMiniGame();
        Assert.Equal(Scenes.miniGame, Host.ActiveScene);
        GameObject[] cards = Cards();
        // Twelve cards come in six pairs, each at its own place and face down with no rotation.
        Assert.Equal(12, cards.Length);
        Assert.All(cards.GroupBy(c => c.GetComponent<MiniGame_Card>().Number), g => Assert.Equal(2, g.Count()));
        Assert.Equal(12, cards.Select(c => c.transform.position).Distinct().Count());
        Assert.All(cards, c => Assert.Equal(Quaternion.identity, c.transform.rotation));
        Assert.Contains("Rules/Text: The last memory game", Play.Do("show"));
        // The first play shows the rules and keeps the game paused.
        Assert.True(Status.onPause);
    }

    [Fact]
    public void A_pair_leaves_play_and_two_different_cards_turn_back()
    {
        ToMiniGame();
        Play.Do("call MiniGame_MenuPause.fShowRules false");
        GameObject[] cards = Cards();
        // twin shares a's number and other differs, so one makes a pair with a and the other a
        // mismatch.
        GameObject a = cards[0], twin = cards.First(c => c != a && c.GetComponent<MiniGame_Card>().Number == a.GetComponent<MiniGame_Card>().Number);
        GameObject other = cards.First(c => c.GetComponent<MiniGame_Card>().Number != a.GetComponent<MiniGame_Card>().Number);
        Host.pointer = a;
        Play.Do("press 0", "release 0", "frames 2");
        // Two frames after the click, a's Click is disabled, so the second click on it is ignored.
        Assert.False(a.GetComponent<MiniGame_Card>().Click.enabled);
        Play.Do("press 0", "release 0");
        Play.Do("wait 1");
        // Turning a card with another number flips both back face down.
        Turn(other);
        Assert.Equal(Quaternion.identity, a.transform.rotation);
        Assert.Equal(Quaternion.identity, other.transform.rotation);

        Vector3 place = a.transform.position;
        Turn(a);
        Turn(twin);
        // The pair leaves play, so the count drops from 12 to 10, and two seconds later the card
        // has moved more than 10 units from its place.
        Assert.Equal(10, MiniGame_Controller.gate.Count);
        Play.Do("wait 2");
        Assert.True(Vector3.Distance(place, a.transform.position) > 10);
    }

    [Fact]
    public void Clearing_the_table_marks_the_world_done_shows_the_trophy_and_the_map_follows()
    {
        ToMiniGame();
        Play.Do("call MiniGame_MenuPause.fShowRules false");
        // Turning each group's two cards in turn clears all six pairs.
        foreach (var pair in Cards().GroupBy(c => c.GetComponent<MiniGame_Card>().Number).ToList())
        {
            Turn(pair.First());
            Turn(pair.Last());
        }
        Play.Do("wait 2");
        // Clearing the table marks MiniGame[0] and awards the Memory trophy, entry 17; both
        // survive a reload of the profile.
        Assert.True(LVL.gate.MiniGame[0]);
        Assert.Contains("TrophyPopup/Name: Memory", Play.Do("show"));
        Assert.Equal(Scenes.miniGame, Host.ActiveScene);
        // The scene stays until the trophy popup is dismissed and fToMap is called.
        Play.Do("call Trophies_GUI.fNextTrophie", "call MiniGame_Controller.fToMap");
        Assert.Equal(Scenes.map, Host.ActiveScene);
        ProfilerLoader.fLoadAllData();
        Assert.True(LVL.gate.MiniGame[0]);
        Assert.Equal(1, TrophiesController.trophies[17].amount);
    }

    [Fact]
    public void The_mini_game_of_the_world_before_is_marked_first_then_the_current_one()
    {
        // Loads the mini game scene directly, without the map, so PackSelect can be set by hand
        // before Keypad0 marks a mini game as done.
        Play.Loaded();
        Host.LoadScene(Scenes.miniGame);
        Host.Run(2);
        LVL.gate.PackSelect = 1;
        Play.Do("key Keypad0");
        // With PackSelect 1 the entry marked is index 0, the world before. After a fresh bool[2],
        // PackSelect 0 also marks index 0, since no world comes before it.
        Assert.Equal(new[] { true }, LVL.gate.MiniGame);
        LVL.gate.MiniGame = new bool[2];
        LVL.gate.PackSelect = 0;
        Play.Do("key Keypad0");
        Assert.Equal(new[] { true, false }, LVL.gate.MiniGame);
    }

    [Fact]
    public void The_pause_menu_stops_the_cards_and_replay_focus_and_quit_do_their_part()
    {
        ToMiniGame();
        Play.Do("call MiniGame_MenuPause.fShowRules false", "call MiniGame_MenuPause.fShowMenu true");
        GameObject card = Cards()[0];
        // With the pause menu open, a click leaves the card face down.
        Turn(card);
        Assert.Equal(Quaternion.identity, card.transform.rotation);
        // fReplay deals a new set of twelve cards, so the first card object differs.
        Play.Do("call MiniGame_MenuPause.fReplay", "frames 2");
        Assert.NotEqual(card, Cards()[0]);
        Assert.Equal(12, Cards().Length);
        // Losing focus opens the pause menu.
        Play.Do("call MiniGame_MenuPause.fShowRules false", "focus false");
        Assert.Contains("PauseMenu: Pause", Play.Do("show"));
        // After quit the last scene is recorded as 1, and it still reads 1 after Play.Restart.
        Play.Do("quit");
        Assert.Equal(1, ProfilerLevelProgress.fLoadLastScene());
        Play.Restart();
        Assert.Equal(1, ProfilerLevelProgress.fLoadLastScene());
    }
}
