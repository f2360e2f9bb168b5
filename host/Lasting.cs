// The objects the boot scene keeps through every scene: one root "Lasting" (SingletonObject keeps it on loads) holding
// SaveLoadUtility, LocalizationController, SoundController, WorldMusic, VideoController and DetectGamepad with InputStack.
// No EventSystem here: nothing lasting uses one, so each scene that selects buttons has its own.
using UnityEngine;

public static class Lasting
{
    // A scene started directly (not through boot) calls this first: it makes the lasting objects if they are missing
    // and loads the save slots, as the boot scene's testLoader would have done before any scene read them.
    public static void EnsureCreated()
    {
        if (SaveLoadUtility.GetInstance() != null) return;
        Create();
        SaveLoadUtility.GetInstance().LoadAllSlots();
    }

    // A scene past the menu started directly plays the current slot: when it holds no save, a new normal game is
    // made and stored in it, as the menu's new-game button does.
    public static void EnsureSlot()
    {
        if (SaveLoadUtility.GetInstance().GetCurrentSaveSlot() != null) return;
        SaveLoadUtility.GetInstance().CreateNewSave(false, SaveSlots.Slot1);
        SaveLoadUtility.GetInstance().SaveCurrentSlot();
    }

    // Makes the lasting objects (the boot scene's part), active at once so their Awake runs before the scene's objects.
    public static void Create()
    {
        GameObject root = Build.Obj("Lasting", null, false);
        root.AddComponent<SingletonObject>();
        Build.Add<SaveLoadUtility>("SaveLoadUtility", root.transform);
        Build.Add<LocalizationController>("LocalizationController", root.transform);
        Build.Add<SoundController>("SoundController", root.transform);
        Build.Add<WorldMusic>("WorldMusic", root.transform).soundtrack = "event:/Music/Soundtrack";
        VideoController video = Build.Add<VideoController>("VideoController", root.transform);
        video.resolutions = new[]
        {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 },
            new Resolution { width = 2560, height = 1440, refreshRate = 60 },
        };
        video.resolutionIndex = 1;
        GameObject gamepad = Build.Obj("DetectGamepad", root.transform);
        gamepad.AddComponent<InputStack>();
        gamepad.AddComponent<DetectGamepad>();
        root.SetActive(true);
    }
}
