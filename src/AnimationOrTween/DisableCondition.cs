namespace AnimationOrTween
{
/// <summary>
/// Condition to check in order to disable or not the targeted objects
/// </summary>

public enum DisableCondition
{
    DisableAfterReverse = -1,
    DoNotDisable = 0,
    DisableAfterForward = 1
}
}
