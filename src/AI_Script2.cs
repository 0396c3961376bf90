/// <summary>
/// Adds nothing to AI_Script; Scenes.Race puts it on Enemy_AICar03.
/// </summary>
public class AI_Script2 : AI_Script
{
}
