/// <summary>
/// The parts of the GodsRiseCutscene text, rows of the cutscene table. CutsceneTextLocalization
/// joins the parts it lists with a blank line.
/// </summary>
public enum CutsceneTextParts
{
    GodsRise,
    BattleBegins
}
