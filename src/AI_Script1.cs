/// <summary>
/// Adds nothing to AI_Script; Scenes.Race puts it on Enemy_AICar01.
/// </summary>
public class AI_Script1 : AI_Script
{
}
