// The MainMenu scene: three save slots, the new-game and delete popups, the settings and about panels.
// Objects to click:
//   Slot1/NewGame, Slot2/NewGame, Slot3/NewGame          an empty slot: opens the new-game popup
//   Normal, Hardcore, Cancel                             the new-game popup (a new game loads `world`)
//   Slot1/Saved/Continue (Slot2, Slot3 alike)            a stored slot: continues it (loads `world`)
//   Slot1/Saved/Delete (Slot2, Slot3 alike)              opens the delete popup: DeleteYes, DeleteNo
//   Settings                                             opens the settings panel:
//     SoundOnOff, MusicOnOff, Resolution, Fullscreen, FPS, VSync, AntiAliasing, Apply, Thirty, Sixty (the 30/60 toggles),
//     SettingsPanel/Back
//   About                                                opens the about panel: Website, Facebook, Twitter, Telvevex, Pelterix,
//     AboutPanel/Back
// Keys: A and S step the language down and up (ScreenshotUtility), Space pauses.
// Texts: Slot1/Saved/Continue/Day ("CONTINUE - DAY 1"), Slot1/Saved/ModeAndDate, the buttons' Text labels.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class MainMenuScene
{
    public static void Build()
    {
        Lasting.EnsureCreated();

        GameObject eventSystem = global::Build.Obj("EventSystem", null, false);
        eventSystem.AddComponent<EventSystem>();

        GameObject canvas = global::Build.Obj("MainMenu", null, false);
        MainMenu menu = canvas.AddComponent<MainMenu>();
        canvas.AddComponent<ScreenshotUtility>();
        canvas.AddComponent<MainMenuMusic>();

        // The slots, indexed by SaveSlots; a pad's A and Y act on the selected one.
        GameObject slotsObj = global::Build.Obj("SaveSlots", canvas.transform);
        SelectableSaveSlots slots = slotsObj.AddComponent<SelectableSaveSlots>();
        ControllerButtonInput slotsInput = global::Build.PadInput(slotsObj);
        slotsInput.aEvent.AddListener(slots.OnA);
        slotsInput.yEvent.AddListener(slots.OnY);
        slots.slots = new SaveSlotUI[System.Enum.GetNames(typeof(SaveSlots)).Length];
        for (int i = 0; i < slots.slots.Length; i++)
        {
            SaveSlotUI slot = global::Build.Add<SaveSlotUI>(((SaveSlots)i).ToString(), slotsObj.transform);
            slot.mSlot = (SaveSlots)i;
            slot.menu = menu;
            slot.manager = slots;
            slot.newGame = global::Build.Button("NewGame", slot.transform, slot.OnClickStartNewGame, "NEW GAME").gameObject;
            slot.loadGame = global::Build.Obj("Saved", slot.transform);
            slot.gameday = global::Build.Label("Day", global::Build.Button("Continue", slot.loadGame.transform, slot.OnClickLoadSave).transform);
            slot.gameModeAndDate = global::Build.Label("ModeAndDate", slot.loadGame.transform);
            global::Build.Button("Delete", slot.loadGame.transform, slot.OnClickDeleteSave, "DELETE");
            slots.slots[i] = slot;
        }
        menu.saveSlots = slots;

        menu.newGamePopup = global::Build.Obj("NewGamePopup", canvas.transform, false);
        InterfaceLabel(global::Build.Button("Normal", menu.newGamePopup.transform, menu.OnNormalGame), InterfaceElements.NormalMode);
        InterfaceLabel(global::Build.Button("Hardcore", menu.newGamePopup.transform, menu.OnHardcoreGame), InterfaceElements.HardcoreMode);
        global::Build.Button("Cancel", menu.newGamePopup.transform, menu.OnNewGameCancel, "CANCEL");

        menu.deleteSavePopup = global::Build.Obj("DeletePopup", canvas.transform, false);
        global::Build.Label("Question", menu.deleteSavePopup.transform, "DELETE THIS SAVE?");
        global::Build.Button("DeleteYes", menu.deleteSavePopup.transform, menu.OnDeleteYes, "YES");
        global::Build.Button("DeleteNo", menu.deleteSavePopup.transform, menu.OnDeleteNo, "NO");

        GameObject settings = BuildSettings(canvas.transform);
        global::Build.Button("Settings", canvas.transform, () => settings.SetActive(true), "SETTINGS");

        GameObject about = global::Build.Obj("AboutPanel", canvas.transform, false);
        AboutUI aboutUI = about.AddComponent<AboutUI>();
        global::Build.Button("Website", about.transform, aboutUI.Website, "WEBSITE");
        global::Build.Button("Facebook", about.transform, aboutUI.Facebook, "FACEBOOK");
        global::Build.Button("Twitter", about.transform, aboutUI.Twitter, "TWITTER");
        global::Build.Button("Telvevex", about.transform, aboutUI.Telvevex, "TELVEVEX");
        global::Build.Button("Pelterix", about.transform, aboutUI.Pelterix, "PELTERIX");
        global::Build.Button("Back", about.transform, () => about.SetActive(false), "BACK");
        global::Build.Button("About", canvas.transform, () => about.SetActive(true), "ABOUT");

        eventSystem.SetActive(true);
        canvas.SetActive(true);
    }

    // The settings panel (inactive until opened): sound and music on/off, the video options and the 30/60 toggles.
    static GameObject BuildSettings(Transform parent)
    {
        GameObject panel = global::Build.Obj("SettingsPanel", parent, false);

        SoundAndMusicOnOff sound = panel.AddComponent<SoundAndMusicOnOff>();
        sound.buttonClick = "event:/UI/Click";
        // ToggleSound and ToggleMusic flip the toggles themselves, so Buttons call them; the toggles only show the state.
        Button soundButton = global::Build.Button("SoundOnOff", panel.transform, sound.ToggleSound);
        sound.soundText = global::Build.Label("Text", soundButton.transform);
        sound.sound = global::Build.Add<Toggle>("Check", soundButton.transform);
        sound.sound.interactable = false;
        Button musicButton = global::Build.Button("MusicOnOff", panel.transform, sound.ToggleMusic);
        sound.musicText = global::Build.Label("Text", musicButton.transform);
        sound.music = global::Build.Add<Toggle>("Check", musicButton.transform);
        sound.music.interactable = false;

        ScreenResolution video = panel.AddComponent<ScreenResolution>();
        video.buttonClick = "event:/UI/Click";
        video.resolutionText = global::Build.Label("Text", global::Build.Button("Resolution", panel.transform, video.ToggleResolution).transform);
        video.fullscreenText = global::Build.Label("Text", global::Build.Button("Fullscreen", panel.transform, video.ToggleFullscreen).transform);
        video.fpsText = global::Build.Label("Text", global::Build.Button("FPS", panel.transform, video.ToggleFPS).transform);
        video.vSyncText = global::Build.Label("Text", global::Build.Button("VSync", panel.transform, video.ToggleVSync).transform);
        video.antiAliasingText = global::Build.Label("Text", global::Build.Button("AntiAliasing", panel.transform, video.ToggleAntiAliasing).transform);
        global::Build.Button("Apply", panel.transform, video.Apply, "APPLY");

        TargetFrameRate frameRate = panel.AddComponent<TargetFrameRate>();
        frameRate.buttonClick = "event:/UI/Click";
        frameRate.thirty = FrameRateToggle("Thirty", panel.transform, "30");
        frameRate.thirty.onValueChanged.AddListener(frameRate.ToggleThirty);
        frameRate.sixty = FrameRateToggle("Sixty", panel.transform, "60");
        frameRate.sixty.onValueChanged.AddListener(frameRate.ToggleSixty);

        global::Build.Button("Back", panel.transform, () => panel.SetActive(false), "BACK");
        return panel;
    }

    // A toggle the player clicks: the Button does the Toggle's own click (isOn flips), which raises onValueChanged.
    static Toggle FrameRateToggle(string name, Transform parent, string label)
    {
        Toggle toggle = global::Build.Add<Toggle>(name, parent);
        toggle.gameObject.AddComponent<Button>().onClick.AddListener(() => toggle.isOn = !toggle.isOn);
        global::Build.Label("Text", toggle.transform, label);
        return toggle;
    }

    // The button's label read from the interface table in the current language.
    static void InterfaceLabel(Button button, InterfaceElements element)
    {
        global::Build.Label("Text", button.transform).gameObject.AddComponent<InterfaceTextLocalization>().myType = element;
    }
}
