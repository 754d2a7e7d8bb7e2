namespace AnimationOrTween
{
/// <summary>
/// Specifies a custom event that will trigger a tween.
/// </summary>

public enum Trigger
{
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}

/// <summary>
/// Condition to check in order to enable or not the targeted objects
/// </summary>

public enum EnableCondition
{
    DoNothing = 0,
    EnableThenPlay = 1
}
}
