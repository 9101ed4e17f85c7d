
/// <summary>
/// Animation state numbers of the hero and the robber (the "AnimState" parameter).
/// </summary>
public enum CALVILIO_AnimConstants
{
    AI_ST_IDLE = 0
}
