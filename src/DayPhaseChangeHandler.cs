/// <summary>
/// Called with the phase a new part of the day begins with (DayNightController.OnDayPhaseChange).
/// </summary>
public delegate void DayPhaseChangeHandler(DayPhase newPhase);
