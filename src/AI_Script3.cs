/// <summary>
/// Adds nothing to AI_Script; Scenes.Race puts it on Enemy_AICar04 and Enemy_AICar05.
/// </summary>
public class AI_Script3 : AI_Script
{
}
