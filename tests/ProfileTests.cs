/*
 * Checks the profile store straight from the loader scene's first frame, without the menus: each
 * test calls the profiler classes itself and then inspects the static game state and the .save
 * files in that test's own save folder. The first test saves changed values, overwrites them in
 * memory and expects a load to restore them. The second creates two profiles and deletes one. The
 * third builds a tiny grid by hand to save, load and delete one level's progress.
 */
using System;
using System.IO;
using Xunit;

/// <summary>Profiles saved by ProfilerSaver and read back by ProfilerLoader and ProfilerSystems.</summary>
public class ProfileTests
{
    [Fact]
    public void A_changed_profile_saved_and_loaded_from_its_file_gives_back_every_value()
    {
        Play.Loaded();
        ProfilerCreator.fCreateProfile("Ann");
        LVL.gate.Money = 98765;
        LVL.gate.Lifes = 2;
        LVL.gate.Hints[1] = 7;
        LVL.gate.LevelOpen[1, 2] = true;
        LVL.gate.LevelStars[1, 2] = 3;
        LVL.gate.LevelBestTime[1, 2] = 95;
        Options.MusicVolume = 0.2f;
        Options.SoundVolume = 0.8f;
        TrophiesController.trophies[5].amount = 12;
        // Every value is set away from its default before saving, so the reset below can only be
        // undone by reading the file back.
        ProfilerSaver.fSaveAll();

        LVL.gate.Money = 0; LVL.gate.Lifes = 5; LVL.gate.Hints[1] = 0;
        LVL.gate.LevelOpen[1, 2] = false; LVL.gate.LevelStars[1, 2] = 0; LVL.gate.LevelBestTime[1, 2] = 0;
        Options.MusicVolume = Options.SoundVolume = 0.5f;
        TrophiesController.trophies[5].amount = 0;
        ProfilerLoader.fLoadAllData();

        Assert.Equal(98765, LVL.gate.Money);
        Assert.Equal(2, LVL.gate.Lifes);
        Assert.Equal(7, LVL.gate.Hints[1]);
        Assert.True(LVL.gate.LevelOpen[1, 2]);
        Assert.Equal(3, LVL.gate.LevelStars[1, 2]);
        Assert.Equal(95, LVL.gate.LevelBestTime[1, 2]);
        Assert.Equal(0.2f, Options.MusicVolume);
        Assert.Equal(0.8f, Options.SoundVolume);
        Assert.Equal(12, TrophiesController.trophies[5].amount);
        // The money figure must not appear as plain text in the saved file.
        Assert.DoesNotContain("98765", File.ReadAllText(Path.Combine(Play.SaveFolder, "Ann.save")));
    }

    [Fact]
    public void Deleting_the_selected_of_two_profiles_selects_the_other_and_removes_its_file()
    {
        Play.Loaded();
        ProfilerCreator.fCreateProfile("Ann");
        ProfilerCreator.fCreateProfile("Bob");
        string[] slots = new string[3];
        // Slots are filled in creation order; the third stays null because only two profiles
        // exist.
        ProfilerSystems.fSetProfileNames(ref slots);
        Assert.Equal(new[] { "Ann", "Bob", null }, slots);

        ProfilerSystems.fSetSelectProfile("Ann");
        ProfilerSystems.fDeleteCurrentProfile();
        // Called with no name after the deletion, so the remaining profile is chosen.
        ProfilerSystems.fSetSelectProfile();

        Assert.Equal("Bob", ProfilerData.selectProfile);
        Assert.Equal(1, ProfilerSystems.fGetProfileCount());
        Assert.False(File.Exists(Path.Combine(Play.SaveFolder, "Ann.save")));
        Assert.True(File.Exists(Path.Combine(Play.SaveFolder, "Bob.save")));
    }

    [Fact]
    public void Level_progress_comes_back_for_its_own_level_only_and_is_gone_after_deleting()
    {
        Play.Loaded();
        ProfilerCreator.fCreateProfile("Ann");
        // A 2 by 2 grid with a cell component at every position stands in for a loaded level, so
        // progress can be saved from the loader scene.
        Griddle.gate.girdSize = new[] { 2, 2 };
        Griddle.gate.paintedCells = new int[2, 2] { { -1, 0 }, { 1, -1 } };
        Griddle.gate.boostedCells = new bool[2, 2];
        Griddle.gate.cellsScript = new GriddleCell[2, 2];
        for (int x = 0; x < 2; x++)
            for (int y = 0; y < 2; y++)
                Griddle.gate.cellsScript[x, y] = new UnityEngine.GameObject("cell").AddComponent<GriddleCell>();
        Griddle.gate.playTime = 42;
        Griddle.gate.errors = 2;
        LVL.gate.PackSelect = 1;
        LVL.gate.LevelSelect = 3;
        // The progress is saved under pack 1, level 3.
        ProfilerLevelProgress.fSaveProgress();

        Griddle.gate.paintedCells = new int[2, 2];
        Griddle.gate.playTime = 0;
        LVL.gate.LevelSelect = 2;
        // Level 2 has no saved progress, so the play time stays at the 0 set above.
        ProfilerLevelProgress.fLoadProgress();
        Assert.Equal(0, Griddle.gate.playTime);

        LVL.gate.LevelSelect = 3;
        ProfilerLevelProgress.fLoadProgress();
        Assert.Equal(42, Griddle.gate.playTime);
        Assert.Equal(2, Griddle.gate.errors);
        Assert.Equal(new int[2, 2] { { -1, 0 }, { 1, -1 } }, Griddle.gate.paintedCells);

        // After the deletion, loading level 3 again leaves play time at 0.
        ProfilerLevelProgress.fDeleteProgress();
        Griddle.gate.playTime = 0;
        ProfilerLevelProgress.fLoadProgress();
        Assert.Equal(0, Griddle.gate.playTime);
    }
}
