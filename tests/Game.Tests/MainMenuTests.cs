// The main menu: new game, continue and delete in the save slots, sound, video, language and the about links,
// driven through the MainMenu scene as the player does.
using FMOD.Studio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests
{
    // A run of the host at MainMenu. The world scene is left empty: here only its request counts.
    static string Menu(string prefs = null)
    {
        // Scenes[name] is overwritten on each registration, so this empty builder replaces any
        // world builder registered before it.
        prefs = Play.Start("MainMenu", prefs);
        StandIn.RegisterScene("world", () => { });
        return prefs;
    }

    // A normal game made in Slot1, then the next run's menu.
    static string StoredSlot()
    {
        string prefs = Menu();
        // The first run creates the game; its prefs are passed to the next Menu so that run finds
        // Slot1 stored.
        Play.Run("click Slot1/NewGame", "click Normal");
        return Menu(prefs);
    }

    [Fact]
    public void NewNormalAndHardcoreGamesStoreTheirSlotAndAskForWorld()
    {
        // Each pass starts a fresh menu, so the scene log must hold just the one request for
        // world.
        foreach ((string slot, string mode, bool hardcore) in new[] { ("Slot1", "Normal", false), ("Slot2", "Hardcore", true) })
        {
            Menu();
            Play.Run("click " + slot + "/NewGame", "click " + mode);

            Assert.Equal(new[] { "world" }, StandIn.SceneLog);
            // Enum.Parse turns the button's slot name into a SaveSlots value, and the same name is
            // the PlayerPrefs key checked below.
            SaveData save = SaveLoadUtility.GetInstance().GetSaveSlot(System.Enum.Parse<SaveSlots>(slot));
            Assert.Equal(hardcore, save.isHardCore);
            Assert.Equal(0, save.gameDays);
            Assert.True(PlayerPrefs.HasKey(slot));
        }
    }

    [Fact]
    public void StoredSlotShowsContinueAfterAFreshStartAndContinueAsksForWorld()
    {
        StoredSlot();

        // A new game is saved with gameDays 0, so the label counts days from 1.
        Assert.Equal("CONTINUE - DAY 1", Play.Text("Slot1/Saved/Continue/Day"));
        Assert.StartsWith("Normal mode (", Play.Text("Slot1/Saved/ModeAndDate"));
        // A slot that holds a save shows Continue and Delete in place of NewGame.
        Assert.Null(Play.Find("Slot1/NewGame"));
        Play.Run("click Slot1/Saved/Continue");
        Assert.Equal(new[] { "world" }, StandIn.SceneLog);
    }

    [Fact]
    public void DeleteEmptiesTheSlotAfterConfirmingAndKeepsItAfterCancelling()
    {
        StoredSlot();

        // Cancelling keeps both the save and its buttons; only DeleteYes erases it and closes the
        // popup.
        Play.Run("click Slot1/Saved/Delete", "click DeleteNo");
        Assert.NotNull(SaveLoadUtility.GetInstance().GetSaveSlot(SaveSlots.Slot1));
        Assert.NotNull(Play.Find("Slot1/Saved/Continue"));

        Play.Run("click Slot1/Saved/Delete", "click DeleteYes");
        Assert.Null(SaveLoadUtility.GetInstance().GetSaveSlot(SaveSlots.Slot1));
        Assert.False(PlayerPrefs.HasKey("Slot1"));
        Assert.NotNull(Play.Find("Slot1/NewGame"));
        Assert.Null(Play.Find("DeletePopup"));
    }

    [Fact]
    public void SoundOffMutesTheBusesAndIsReadBackOnTheNextStart()
    {
        string prefs = Menu();
        Play.Run("click Settings", "click SoundOnOff");

        Assert.Equal("SOUND : OFF", Play.Text("SoundOnOff/Text"));
        // The sound switch mutes only the effect buses; Music keeps playing.
        foreach (string bus in new[] { "bus:/Ambiance", "bus:/Build", "bus:/Human", "bus:/Monster", "bus:/UI" })
            Assert.True(Muted(bus));
        Assert.False(Muted("bus:/Music"));

        // The next start reads the setting back from the saved prefs.
        Menu(prefs);
        Assert.False(SoundController.GetInstance().isSoundOn());
        Play.Run("click Settings");
        Assert.Equal("SOUND : OFF", Play.Text("SoundOnOff/Text"));
    }

    [Fact]
    public void FpsToggleAndApplySetTheTargetFrameRate()
    {
        string prefs = Menu();
        // Picking Sixty updates the label at once, but the frame rate stays at 30 until Apply is
        // clicked.
        Play.Run("click Settings", "click Resolution", "click Sixty");
        Assert.Equal("2560*1440@60", Play.Text("Resolution/Text"));
        Assert.Equal(30, Application.targetFrameRate);

        Play.Run("click Apply");
        Assert.Equal(60, Application.targetFrameRate);

        // After a restart, both the frame rate and the toggle come from what Apply saved.
        Menu(prefs);
        Assert.Equal(60, Application.targetFrameRate);
        Play.Run("click Settings");
        Assert.True(Play.Find("Sixty").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void LanguageSwitchRereadsAShownLabel()
    {
        string prefs = Menu();
        Play.Run("click Slot1/NewGame");
        Assert.Equal("Normal mode", Play.Text("Normal/Text"));

        // The S key switches the language to French, as the checks that follow show.
        Play.Run("key S");
        // The French text is read from the table rather than written out in the test, and NotEqual
        // guards against the table simply giving the English text.
        string french = LocalizationController.GetInstance().interfaceLocalization.GetLocalizedName(InterfaceElements.NormalMode, Languages.French);
        Assert.NotEqual("Normal mode", french);
        Assert.Equal(french, Play.Text("Normal/Text"));

        Menu(prefs);
        Assert.Equal(Languages.French, LocalizationController.GetInstance().GetCurrentLanguage());
    }

    [Fact]
    public void AboutButtonOpensItsAddress()
    {
        Menu();
        string output = Play.Output(() => Play.Run("click About", "click Website"));
        Assert.Contains("OpenURL: http://www.examplestudio.example/", output);
    }

    static bool Muted(string path)
    {
        // FMOD reports the mute state through an out parameter, and the result code is ignored
        // here.
        FMODUnity.RuntimeManager.GetBus(path).getMute(out bool muted);
        return muted;
    }
}
