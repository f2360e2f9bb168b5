/// <summary>
/// The three save slots of the main menu. Values index SaveLoadUtility's slots and
/// SelectableSaveSlots.slots; each name is the slot's PlayerPrefs key.
/// </summary>
public enum SaveSlots
{
    Slot1,
    Slot2,
    Slot3
}
